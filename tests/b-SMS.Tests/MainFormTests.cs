using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Calmera.Aweg.Client.Tests
{
    public class MainFormTests
    {
        internal static object Field(Form form, string name)
        {
            return typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        internal static void Call(Form form, string name)
        {
            typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Complete settings in the settings file, so the window asks nothing when shown, and the
        /// stand-in's data in a folder of its own.
        /// </summary>
        internal static void CompleteSettings()
        {
            string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(data);
            StandIn.Use(data);
            Settings.Save();
        }

        /// <summary>
        /// The window opens with its four pages and goes online; closing it hides it to
        /// the tray, the tray menu brings it back on the chosen page, Exit saves the settings,
        /// stops the backend and closes it.
        /// </summary>
        [Fact]
        public void WindowOpensHidesToTrayAndExits()
        {
            CompleteSettings();
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            TabControl tabs = (TabControl)Field(form, "tabControl");
            Assert.Equal(4, tabs.TabPages.Count);
            Assert.True(StandIn.WaitFor(() => Backend.IsOnline));

            form.Close();
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);
            Assert.Equal("b-SMS:online", ((NotifyIcon)Field(form, "notifyIcon1")).BalloonTipText);

            Call(form, "prijateSMS_notifyMenu_Click");
            Assert.True(form.Visible);
            Assert.Equal(1, tabs.SelectedIndex);

            File.Delete(Helper.SettingsFileName);
            Call(form, "ukoncit_notifyIcon_Click");
            Assert.True(form.IsDisposed);
            Assert.True(File.Exists(Helper.SettingsFileName));
            Assert.False(Backend.IsOnline);
        }

        /// <summary>
        /// With an image list, a tab that has no image index still shows its caption.
        /// </summary>
        [Fact]
        public void TabWithoutImageIndexShowsItsCaption()
        {
            using (NewTabControl tabs = new NewTabControl { Style = NewTabControlStyle.Custom, Size = new System.Drawing.Size(400, 100), SizeMode = TabSizeMode.Fixed, ItemSize = new System.Drawing.Size(100, 40), ImageList = new ImageList() })
            {
                tabs.ImageList.Images.Add(new System.Drawing.Bitmap(16, 16));
                tabs.TabPages.Add(new TabPage("New SMS") { ImageIndex = 0 });
                tabs.TabPages.Add(new TabPage(""));
                tabs.CreateControl();
                System.Drawing.Bitmap empty = new System.Drawing.Bitmap(400, 100), named = new System.Drawing.Bitmap(400, 100);
                tabs.DrawToBitmap(empty, new System.Drawing.Rectangle(0, 0, 400, 100));
                tabs.TabPages[1].Text = "Inbox";
                tabs.DrawToBitmap(named, new System.Drawing.Rectangle(0, 0, 400, 100));
                bool differs = false;
                for (int x = 0; x < 400; x++)
                    for (int y = 0; y < 100; y++)
                        differs |= empty.GetPixel(x, y) != named.GetPixel(x, y);
                Assert.True(differs, "the caption of the tab without an image index was not drawn");
            }
        }

        /// <summary>
        /// Rows show the inbox newest first; reply and forward act on the message of the
        /// selected row, and selecting a row marks it read.
        /// </summary>
        [Fact]
        public void InboxRowsMapToMessagesForReplyForwardAndReadMark()
        {
            CompleteSettings();
            using (MainForm form = new MainForm())
            {
                form.Show();
                List<InboxMessage> list = (List<InboxMessage>)Field(form, "inboxMessages");
                list.Add(new InboxMessage { ID = "1", Sender = "+420111", Text = "older", date = "01/02/2026 10:00:00" });
                list.Add(new InboxMessage { ID = "2", Sender = "+420222", Text = "newer", date = "02/02/2026 10:00:00" });
                typeof(MainForm).GetMethod("inbox_showMessages", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                ListView inbox = (ListView)Field(form, "inbox_ListView");
                Assert.Equal("newer", inbox.Items[0].SubItems[2].Text);
                Assert.Equal("02.02.2026 10:00:00", inbox.Items[0].SubItems[3].Text);

                // Delete all acts only with a row selected, and the menu offers it only then.
                MethodInfo opening = typeof(MainForm).GetMethod("inbox_contextMenu_Opening", BindingFlags.Instance | BindingFlags.NonPublic);
                ToolStripItem deleteAll = (ToolStripItem)Field(form, "inbox_deleteAllMenuItem");
                opening.Invoke(form, new object[] { form, new System.ComponentModel.CancelEventArgs() });
                Assert.False(deleteAll.Enabled);

                ((TabControl)Field(form, "tabControl")).SelectedIndex = 1;
                inbox.Items[1].Selected = true;
                Application.DoEvents();
                opening.Invoke(form, new object[] { form, new System.ComponentModel.CancelEventArgs() });
                Assert.True(deleteAll.Enabled);
                Assert.True(list[0].Status);
                Assert.False(list[1].Status);

                Call(form, "inbox_replyMenuItem_Click");
                Assert.Equal("+420111", Assert.Single(RecipientsManager.Recipients).Number);
                Call(form, "inbox_resendMenuItem_Click");
                Assert.Equal("older", ((TextBox)Field(form, "newSMS_MessageTextBox")).Text);
                RecipientsManager.Recipients.Clear();
                ((TextBox)Field(form, "newSMS_MessageTextBox")).Text = "";
                Backend.Disconect();
            }
        }
    }
}
