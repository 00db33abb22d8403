/*
 * Menu, toolbar, list view and timer handlers of the main form. Contacts come in from a text file,
 * one number and name per line split at '=' or ';', or from an XML file read by
 * ContactsManager.Load. In both cases they are then saved with ContactsManager.Save, which can
 * also export them to a chosen path. The inbox handlers select all rows or delete the selected
 * messages from inboxMessages and redisplay them. Several outbox events and timer2 all cut
 * 19-character texts in columns 3 and 5. timer3 shows the send-error form when chyba_odesilani has
 * been set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Web;
using log4net;
using System.Xml;

namespace Calmera.Aweg.Client
{
    public partial class MainForm : Form
    {
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog does nothing.
            if (toolsImport2_openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // enc starts as the system default and goes to ReadFileContent by ref so the read
                // can change it; after the read it decides whether each line is converted to
                // UTF-8.
                Encoding enc = System.Text.Encoding.Default;
                // The comparison ignores case, so a file ending in ".CSV" is taken as well.
                if (!string.Equals(Path.GetExtension(toolsImport2_openFileDialog.FileName), ".csv", StringComparison.OrdinalIgnoreCase))
                {
                    System.Windows.Forms.MessageBox.Show(Localization.Messages.Import2ExtError_Text, Localization.Messages.Import2ExtError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                // Splitting on '\n' alone leaves a trailing '\r' on each line of a CRLF file; the
                // Trim calls below strip it from the number and name.
                string[] arr = Helper.ReadFileContent(toolsImport2_openFileDialog.FileName, ref enc, System.Text.Encoding.Default).Split('\n');

                if (arr.Length == 0) return;

                // Only the first line is checked for a separator; later lines without one are
                // skipped by the Length == 2 test below.
                if ((arr[0].IndexOf('=') == -1) && (arr[0].IndexOf(';') == -1))
                {
                    System.Windows.Forms.MessageBox.Show(Localization.Messages.Import2FormatError_Text, Localization.Messages.Import2FormatError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                    return;                                
                }
                
                for (int i = 0; i < arr.Length; i++)
                {                    
                    string arr1 = arr[i];

                    if (enc != System.Text.Encoding.UTF8)
                        arr1 = Helper.ConvertEncoding(arr1, enc, System.Text.Encoding.UTF8);

                    // A count of 2 cuts only at the first '=' or ';', so "123456789;Smith; John"
                    // gives number "123456789" and name "Smith; John".
                    string[] arr2 = arr1.Split(new char[] { '=', ';' }, 2);
                    if (arr2.Length == 2)
                    {
                        // Add returns the new contact, so the number can be attached to it on the
                        // next line.
                        Contact kontakt = ContactsManager.Contacts.Add(-1, arr2[1].Trim());
                        kontakt.Numbers.Add(new ContactNumber(ContactNumberType.PrimaryTelephoneNumber, arr2[0].Trim()));
                    }
                }
                // The success message is shown before saving, so the contacts are written only
                // after the user closes it.
                System.Windows.Forms.MessageBox.Show(Localization.Messages.Import2OK_Text, Localization.Messages.Import2OK_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                ContactsManager.Save();
            }
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            if (toolsImport3_openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A null XmlResolver stops Load from fetching external resources such as DTDs. The
                // document serves only as a format check; the contacts are read again from the
                // same path by ContactsManager.Load.
                XmlDocument testik = new XmlDocument();
                testik.XmlResolver = null;
                if (!string.Equals(Path.GetExtension(toolsImport3_openFileDialog.FileName), ".xml", StringComparison.OrdinalIgnoreCase))
                {
                    System.Windows.Forms.MessageBox.Show(Localization.Messages.Import3ExtError_Text, Localization.Messages.Import3ExtError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Any exception from Load, whether bad XML or an unreadable file, shows the format
                // error and ends the import with nothing added.
                try               
                    {testik.Load(toolsImport3_openFileDialog.FileName);}
                catch
                {
                    System.Windows.Forms.MessageBox.Show(Localization.Messages.Import3FormatError_Text, Localization.Messages.Import3FormatError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                Contact[] tmp = ContactsManager.Load(toolsImport3_openFileDialog.FileName);
                // Imported contacts are new ones: -1 gives them fresh IDs when saved below.
                foreach (Contact c in tmp) c.ID = -1;
                ContactsManager.Contacts.AddRange(tmp);
                // The message appears only if successfulLoading is true here. The flag is then set
                // back to true, so a false value hides the message for just this one import.
                if (successfulLoading == true)
                    System.Windows.Forms.MessageBox.Show(Localization.Messages.Import3OK_Text, Localization.Messages.Import3OK_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                successfulLoading = true;    
                ContactsManager.Save();
            }
        }
       
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            if (toolsExport3_saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Any exception from Save is shown with its full text appended, and the
                    // success message is then skipped.
                    ContactsManager.Save(toolsExport3_saveFileDialog.FileName);
                }
                catch (Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show(Localization.Messages.Export3FormatError_Text + exc.ToString(), Localization.Messages.Export3FormatError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                System.Windows.Forms.MessageBox.Show(Localization.Messages.Export3OK_Text, Localization.Messages.Export3OK_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }            

        #region tMenuItem_NastaveniClick

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The settings dialog is modal, so the main form waits until it closes.
            SettingsForm st = new SettingsForm();
            st.ShowDialog();
        }        

        #endregion tMenuItem_NastaveniClick

        #region useBlacklist_checkBox

        #endregion useBlacklist_checkBox

        #region sendCSV_DiacriticsCheckBox

        private void sendCSV_DiacriticsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        #endregion sendCSV_DiacriticsCheckBox

        #region Connecting_toolStripSplitButton

        private void Connecting_toolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the main part of the split button opens the same drop-down as its arrow.
            Connecting_toolStripSplitButton.ShowDropDown();
        }
        #endregion Connecting_toolStripSplitButton

        #region newSMS_RecipientsBox

        private void newSMS_RecipientsBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any typing clears pridavatPrijemce; only DropDownClosed sets it back to true.
            pridavatPrijemce = false;
        }
        
        private void newSMS_RecipientsBox_DropDownClosed(object sender, EventArgs e)
        {
            pridavatPrijemce = true;
            // The handler is called directly after the flag is set, so this call runs with
            // pridavatPrijemce true even if typing cleared it before.
            newSMS_RecipientsBox_SelectedIndexChanged(sender, e);
        }
        
        private void newSMS_RecipientsBox_KeyDown(object sender, KeyEventArgs e)
        {
            pridavatPrijemce = false;
        }
        
        private void newSMS_RecipientsBox_KeyUp(object sender, KeyEventArgs e)
        {
            pridavatPrijemce = false;
        }

        #endregion newSMS_RecipientsBox

        #region oznacitVse_inbox

        private void oznacitVse_inbox_Click(object sender, EventArgs e)
        {
            // The list gets focus before its rows are selected one by one.
            inbox_ListView.Select();
            for (int i = 0; i < inbox_ListView.Items.Count; i++)
                inbox_ListView.Items[i].Selected = true;
        }

        #endregion oznacitVse_inbox

        #region OdstranitOznacene_inbox

        private void OdstranitOznacene_inbox_Click(object sender, EventArgs e)
        {
            // With no selection there is nothing to confirm or delete.
            if (inbox_ListView.SelectedItems.Count == 0)
                return;
            // The number of selected rows is put into the confirmation text; only Yes deletes.
            if (System.Windows.Forms.MessageBox.Show(String.Format(Calmera.Aweg.Client.Localization.Messages.OutboxDeleteMessages, inbox_ListView.SelectedItems.Count), Localization.Messages.DeleteTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // The list view is not changed inside this loop, so SelectedItems keeps its
                // indexes while messages are removed. GetInboxMsgIndex maps each row index to a
                // position in inboxMessages. inbox_showMessages runs once, after all removals.
                for (int i = (inbox_ListView.SelectedItems.Count - 1); i >= 0; i--)
                    inboxMessages.Remove(inboxMessages[GetInboxMsgIndex(inbox_ListView.SelectedItems[i].Index)]);
                inbox_showMessages();
            }
        }

        #endregion OdstranitOznacene_inbox

        #region outbox_ListView

        private void outbox_ListView_BindingContextChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < outbox_ListView.Items.Count; i++)
            {
                // A full date of 19 characters loses its last 3, the seconds, and at 16 is then
                // left alone on later passes; texts of other lengths are never cut. Every row
                // must have at least 6 sub-items, or indexing [5] throws.
                if (outbox_ListView.Items[i].SubItems[3].Text.Length == 19)
                {
                    outbox_ListView.Items[i].SubItems[3].Text = outbox_ListView.Items[i].SubItems[3].Text.Remove(outbox_ListView.Items[i].SubItems[3].Text.Length - 3);
                }
                // Column 5 follows the same rule as column 3: only a text of exactly 19 characters
                // is cut to 16.
                if (outbox_ListView.Items[i].SubItems[5].Text.Length == 19)
                {
                    outbox_ListView.Items[i].SubItems[5].Text = outbox_ListView.Items[i].SubItems[5].Text.Remove(outbox_ListView.Items[i].SubItems[5].Text.Length - 3);
                }
            }
        }

        /// <summary>
        /// DrawItem is raised only when OwnerDraw is on. Each call rescans every row, not just
        /// e.Item, so one full pass runs for every row drawn.
        /// </summary>
        private void outbox_ListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            for (int i = 0; i < outbox_ListView.Items.Count; i++)
            {
                if (outbox_ListView.Items[i].SubItems[3].Text.Length == 19)
                {
                    outbox_ListView.Items[i].SubItems[3].Text = outbox_ListView.Items[i].SubItems[3].Text.Remove(outbox_ListView.Items[i].SubItems[3].Text.Length - 3);
                }
                if (outbox_ListView.Items[i].SubItems[5].Text.Length == 19)
                {
                    outbox_ListView.Items[i].SubItems[5].Text = outbox_ListView.Items[i].SubItems[5].Text.Remove(outbox_ListView.Items[i].SubItems[5].Text.Length - 3);
                }
            }
        }

        /// <summary>
        /// In Details view DrawSubItem is raised once for each cell, so the full scan of all rows
        /// runs once per drawn cell.
        /// </summary>
        private void outbox_ListView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            for (int i = 0; i < outbox_ListView.Items.Count; i++)
            {
                if (outbox_ListView.Items[i].SubItems[3].Text.Length == 19)
                {
                    outbox_ListView.Items[i].SubItems[3].Text = outbox_ListView.Items[i].SubItems[3].Text.Remove(outbox_ListView.Items[i].SubItems[3].Text.Length - 3);
                }
                if (outbox_ListView.Items[i].SubItems[5].Text.Length == 19)
                {
                    outbox_ListView.Items[i].SubItems[5].Text = outbox_ListView.Items[i].SubItems[5].Text.Remove(outbox_ListView.Items[i].SubItems[5].Text.Length - 3);
                }
            }
        }

        private void outbox_ListView_ParentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The timer repeats the same trimming, which also catches rows added after the other
        /// events have fired; texts already at 16 characters are left as they are.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < outbox_ListView.Items.Count; i++)
            {
                if (outbox_ListView.Items[i].SubItems[3].Text.Length == 19)
                {
                    outbox_ListView.Items[i].SubItems[3].Text = outbox_ListView.Items[i].SubItems[3].Text.Remove(outbox_ListView.Items[i].SubItems[3].Text.Length - 3);
                }
                if (outbox_ListView.Items[i].SubItems[5].Text.Length == 19)
                {
                    outbox_ListView.Items[i].SubItems[5].Text = outbox_ListView.Items[i].SubItems[5].Text.Remove(outbox_ListView.Items[i].SubItems[5].Text.Length - 3);
                }
            }
        }
        #endregion outbox_ListView

        private void timer3_Tick(object sender, EventArgs e)
        {
            // The flag is cleared before the form is shown, so each error is shown once.
            if (chyba_odesilani == true)
            {                
                chyba_odesilani = false;

                try
                {
                    // Show can throw, for example when er has already been closed and disposed.
                    // The catch then builds a new CSVError from er's nine fields and shows that
                    // one instead.
                    er.Show();
                }
                catch
                {
                    er.Close();
                    CSVError chyba = new CSVError();
                    chyba.anumber = er.anumber;
                    chyba.filename = er.filename;
                    chyba.odeslanoZ = er.odeslanoZ;
                    chyba.povolZavrit = er.povolZavrit;
                    chyba.random = er.random;
                    chyba.report = er.report;
                    chyba.voice = er.voice;
                    chyba.zbyvaji = er.zbyvaji;
                    chyba.duvod = er.duvod;

                    chyba.Show();
                }
            }
        }

        private void dlStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog does not dispose the form when it closes, so it is disposed here once the
            // dialog returns.
            DLMainForm f = new DLMainForm();
            f.ShowDialog();
            if ( f != null )
            {
                f.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the components created by the designer; they are released only on
            // an explicit dispose, while the base call always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
