/*
 * Tests the client's send path, delivery reports, outbox storage and list view, and draft files.
 * Most tests call MainForm's private event handlers through reflection, on a form that gets a
 * window handle but is never shown. The outbox, recipients, distribution lists and backend are
 * static and outlive each test. So the constructor resets the settings flags and empties the
 * outbox, and Dispose disconnects. Reports are tested both over a live connection and by feeding
 * lines straight into the private parser. Background effects are awaited with StandIn.WaitFor.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Calmera.Aweg.Client.Tests
{
    /// <summary>
    /// Send, delivery reports, outbox store and drafts, against the backend
    /// stand-in beside the test assembly with its data in a temporary folder.
    /// </summary>
    [Collection("Backend")]
    public class SendOutboxTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a data folder with a fresh
        /// name.
        /// </summary>
        private readonly string _data = Path.Combine(Path.GetTempPath(), "smsbackend-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs before every test: the data folder is handed to StandIn, the proxy and send-details
        /// options are turned off, and rows left by earlier tests are removed from the outbox.
        /// </summary>
        public SendOutboxTests()
        {
            StandIn.Use(_data);
            Settings.ProxyEnabled = false;
            Settings.ShowSendDetails = false;
            // The loop walks a copy made by ToArray, so removing rows does not change the sequence
            // being iterated.
            foreach (IOutboxMessage m in MessagesManager.OutboxMessages.ToArray())
                MessagesManager.OutboxMessages.Remove(m);
        }

        public void Dispose()
        {
            // Ends any backend connection a test opened, so the next test in the collection starts
            // offline.
            Backend.Disconect();
        }

        /// <summary>
        /// Invokes a non-public method by name. A Type as target means a static method on that
        /// type, invoked with a null instance. Any other object means an instance method of its
        /// runtime type.
        /// </summary>
        private static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            // Public methods are not matched by these flags. An unknown name makes GetMethod
            // return null, and Invoke then throws a NullReferenceException instead of a reflection
            // error.
            return type.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).Invoke(target is Type ? null : target, args);
        }

        private static T Field<T>(object target, string name)
        {
            // Reads a private control field, such as a TextBox, from the form's own class, so the
            // tests can set or check what a user would see.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }


        private static void Parse(string line)
        {
            // Hands one line to the private static BackendDataParser as if the backend had printed
            // it, with a time of day in front of the payload.
            Call(typeof(Backend), "BackendDataParser", "12:00:00 " + line);
        }

        private static void AddOutboxSms(ulong first, ulong last, string text)
        {
            // Both ends are inclusive: 777001 to 777005 adds five rows, each with only an ID and
            // text and no recipients.
            for (ulong id = first; id <= last; id++)
            {
                OutboxSMSMessage sms = new OutboxSMSMessage();
                sms.ID = id;
                sms.Text = text;
                MessagesManager.OutboxMessages.Add(sms);
            }
        }

        private static MainForm NewForm()
        {
            MainForm form = new MainForm();
            // CreateControl, together with reading Handle, forces the window handle into
            // existence. Without a handle, Invoke and BeginInvoke from background send and load
            // threads would fail.
            form.CreateControl();
            IntPtr handle = form.Handle;
            return form;
        }

        [Fact]
        public void SendFromNewSmsPage_OneOutboxRowPerNumberIncludingListMembers()
        {
            using (MainForm form = NewForm())
            {
                // The list collection can still be null when nothing has loaded it, so an empty
                // one is put in through the property's non-public setter.
                if (DistributionListManager.DistributionLists == null)
                    typeof(DistributionListManager).GetProperty("DistributionLists", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new DistributionListCollection());
                DistributionList list = new DistributionList(9001, "Team");
                list.Numbers.Add(new DistributionListItem(1, "Anna", ContactNumberType.MobileTelephoneNumber, "+420777000222"));
                list.Numbers.Add(new DistributionListItem(2, "Bob", ContactNumberType.MobileTelephoneNumber, "+420777000333"));
                DistributionListManager.DistributionLists.Add(list);
                RecipientsManager.Recipients.Clear();
                // The typed number keeps its spaces. The second recipient stands for list 9001,
                // which should expand into the list's two numbers, giving three outbox rows.
                RecipientsManager.Recipients.Add(new Recipient("+420 777 000 111"));
                RecipientsManager.Recipients.Add(new Recipient("Team", 9001));
                // 170 characters is more than one 160-character GSM message, so every recipient
                // needs two parts. The checked report box asks for delivery reports on them.
                Field<TextBox>(form, "newSMS_MessageTextBox").Text = new string('x', 170);
                Field<CheckBox>(form, "newSMS_ReportCheckBox").Checked = true;

                Call(form, "newSMS_SendButton_Click", form, EventArgs.Empty);

                // The click only starts the send, so the test waits up to 30 for all three rows to
                // reach the outbox.
                Assert.True(StandIn.WaitFor(() => MessagesManager.OutboxMessages.Count == 3, 30));
                // The list is removed right after the wait so it does not stay in the static
                // collection for later tests.
                DistributionListManager.DistributionLists.Remove(9001);
                // Each recipient is found by its number as it was entered: the typed one with
                // spaces, the list members as stored in the list.
                string[] numbers = { "+420 777 000 111", "+420777000222", "+420777000333" };
                foreach (string number in numbers)
                {
                    OutboxSMSMessage sms = null;
                    foreach (IOutboxMessage m in MessagesManager.OutboxMessages.ToArray())
                    {
                        // The cast assumes every outbox row is an SMS, which holds because the
                        // constructor emptied the outbox before this send.
                        if (((OutboxSMSMessage)m).Recipients.FindByNumber(number) != null)
                            sms = (OutboxSMSMessage)m;
                    }
                    Assert.NotNull(sms);
                    // A sent row must have a backend-assigned ID, and with reports requested both
                    // parts wait, not delivered and not disabled.
                    Assert.NotEqual(0UL, sms.ID);
                    // 170 GSM characters go out in two parts, each awaiting its report.
                    Assert.Equal(2, sms.SendedCount);
                    Assert.False(sms.IsDeliveryDisabled);
                    Assert.Equal(0, sms.DeliveredCount);
                }
                // A successful send clears the recipient list and the message box, ready for the
                // next message.
                Assert.Equal(0, RecipientsManager.Recipients.Count);
                Assert.Equal("", Field<TextBox>(form, "newSMS_MessageTextBox").Text);
            }
        }

        [Fact]
        public void StopButtonCancelsSendAndTheNextSendGoesOut()
        {
            using (MainForm form = NewForm())
            {
                RecipientsManager.Recipients.Clear();
                // Thirty recipients, with i from 10 to 39, make the send long enough to stop part
                // way through.
                for (int i = 10; i < 40; i++)
                    RecipientsManager.Recipients.Add(new Recipient("+4207770001" + i));
                Field<TextBox>(form, "newSMS_MessageTextBox").Text = "stop me";
                Call(form, "newSMS_SendButton_Click", form, EventArgs.Empty);
                string sent = Path.Combine(_data, "sent.txt");
                // sent.txt appears once the first message has gone out, so Stop is pressed while
                // the send is under way.
                Assert.True(StandIn.WaitFor(() => File.Exists(sent), 30));
                Call(form, "statusBar_StopButton_Click", form, EventArgs.Empty);

                Assert.True(StandIn.WaitFor(() => RecipientsManager.Recipients.Count == 0, 30));
                Assert.Equal(0, MessagesManager.OutboxMessages.Count);
                // Fewer than 30 lines proves that Stop cut the send short. No outbox row and a
                // hidden Stop button show that a cancelled send leaves nothing behind.
                Assert.True(File.ReadAllLines(sent).Length < 30);
                Assert.False(Field<ToolStripButton>(form, "statusBar_StopButton").Available);

                // A second send after Stop must produce exactly one row, so the cancel does not
                // leave sending blocked.
                RecipientsManager.Recipients.Add(new Recipient("+420777000100"));
                Field<TextBox>(form, "newSMS_MessageTextBox").Text = "after stop";
                Call(form, "newSMS_SendButton_Click", form, EventArgs.Empty);
                Assert.True(StandIn.WaitFor(() => MessagesManager.OutboxMessages.Count == 1, 30));
            }
        }

        [Fact]
        public void SendThatThrowsEndsOnTheWindowThreadWithThePageEnabled()
        {
            // sendSMSHandler is a static delegate, so the original is saved and put back in the
            // finally block for the tests that follow.
            Backend.SendSMSHandler send = Backend.sendSMSHandler;
            Backend.sendSMSHandler = delegate { throw new IOException("network down"); };
            try
            {
                using (MainForm form = NewForm())
                {
                    RecipientsManager.Recipients.Clear();
                    RecipientsManager.Recipients.Add(new Recipient("+420777000100"));
                    TextBox text = Field<TextBox>(form, "newSMS_MessageTextBox");
                    text.Text = "not sent";
                    Call(form, "newSMS_SendButton_Click", form, EventArgs.Empty);
                    // The page is disabled as soon as the click returns, which shows the send runs
                    // in the background rather than inside the handler.
                    Assert.False(text.Enabled);

                    // Once the throwing send ends, the page must be enabled again, and the failed
                    // send must add no outbox row.
                    Assert.True(StandIn.WaitFor(() => text.Enabled, 10));
                    Assert.Equal(0, MessagesManager.OutboxMessages.Count);
                    RecipientsManager.Recipients.Clear();
                }
            }
            finally
            {
                Backend.sendSMSHandler = send;
            }
        }

        [Fact]
        public void StandInReportMarksRecipientDeliveredAndIsAcknowledged()
        {
            using (MainForm form = NewForm())
            {
                // The third argument asks for delivery reports; the test that follows passes false
                // there and gets a row with delivery disabled. The first element of the result is
                // the row for the only recipient.
                OutboxSMSMessage sms = Backend.SendSMS("report me", new Recipient[] { new Recipient("+420777000444") }, true, false, false, false)[0];
                MessagesManager.OutboxMessages.Add(sms);
                // The first delivery part of the first recipient is the one whose report the
                // connection should bring back.
                DeliveryInfo part = sms.Recipients[0].DeliveryInfo[0];

                // The send above runs before Connect, so the report for the already-known part
                // comes in over the new connection.
                Backend.Connect();

                Assert.True(StandIn.WaitFor(() => part.State == DeliveryState.Delivered, 30));
                Assert.Equal(1, sms.DeliveredCount);
                // The row's delivered-date text is the part's date in Helper.ShownDateFormat.
                Assert.Equal(part.Date.ToString(Helper.ShownDateFormat), sms.DeliveredDateText);
                // After handling the report, the client acknowledges it, writing a REPORT line
                // with the part's ID into acks.txt.
                Assert.True(StandIn.WaitFor(() => File.Exists(Path.Combine(_data, "acks.txt")) && File.ReadAllText(Path.Combine(_data, "acks.txt")).Contains("REPORT:" + part.ID), 10));
            }
        }

        [Fact]
        public void ReportLines_ChangeStateOnceAndSkipUnknownMessages()
        {
            using (MainForm form = NewForm())
            {
                // 170 characters: two parts, each awaiting its report.
                OutboxSMSMessage sms = Backend.SendSMS(new string('y', 170), new Recipient[] { new Recipient("+420777000555") }, true, false, false, false)[0];
                MessagesManager.OutboxMessages.Add(sms);
                // Each part has its own delivery entry and ID, and reports are matched by that ID
                // together with the message ID.
                DeliveryInfo first = sms.Recipients[0].DeliveryInfo[0], second = sms.Recipients[0].DeliveryInfo[1];
                Assert.Equal(DeliveryState.SentOut, first.State);
                int changes = 0;
                MessagesManager.OutboxMessagesChangedHandler counter = delegate { changes++; };
                MessagesManager.OutboxMessagesChanged += counter;
                try
                {
                    // A report line holds the part ID, the message ID, a state code and a
                    // day/month/year time. Code 2 means delivered.
                    Parse("REPORT:" + first.ID + "," + sms.ID + ",2,27/10/2006 08:45:02");
                    // The repeated report for the same part changes nothing: the first date,
                    // 08:45:02, stays, and the change event fires once. LastDeliveryCheck still
                    // moves on to the later report's time, 08:45:09.
                    Parse("REPORT:" + first.ID + "," + sms.ID + ",2,27/10/2006 08:45:09");
                    Assert.Equal(DeliveryState.Delivered, first.State);
                    Assert.Equal(new DateTime(2006, 10, 27, 8, 45, 2), first.Date);
                    Assert.Equal(1, changes);
                    Assert.Equal(new DateTime(2006, 10, 27, 8, 45, 9), MessagesManager.LastDeliveryCheck);

                    // Any state code other than 2 is a failed delivery.
                    Parse("REPORT:" + second.ID + "," + sms.ID + ",5,27/10/2006 09:00:00");
                    // Code 5 marks the second part not delivered and raises the event again. The
                    // delivered count stays at 1.
                    Assert.Equal(DeliveryState.NotDelivered, second.State);
                    Assert.Equal(2, changes);
                    Assert.Equal(1, sms.DeliveredCount);

                    // A report for unknown message 123456, and a line that cannot be split into
                    // fields, are both ignored: no event and no state change.
                    Parse("REPORT:" + second.ID + ",123456,2,27/10/2006 09:00:00");
                    Parse("REPORT:garbage");
                    Assert.Equal(2, changes);
                    Assert.Equal(DeliveryState.NotDelivered, second.State);
                }
                finally
                {
                    MessagesManager.OutboxMessagesChanged -= counter;
                }
            }
        }

        [Fact]
        public void SendWithoutReport_ShowsDeliveryDisabled()
        {
            using (MainForm form = NewForm())
            {
                // With reports off, the row has delivery disabled, and a short text counts as a
                // single part.
                OutboxSMSMessage sms = Backend.SendSMS("no report", new Recipient[] { new Recipient("+420777000666") }, false, false, false, false)[0];
                Assert.True(sms.IsDeliveryDisabled);
                Assert.Equal(1, sms.SendedCount);
            }
        }

        [Fact]
        public void OutboxSurvivesSaveAndLoad()
        {
            using (MainForm form = NewForm())
            {
                OutboxSMSMessage sms = new OutboxSMSMessage();
                sms.ID = 888001;
                // The text holds a semicolon, angle brackets, an ampersand and non-ASCII letters,
                // so the storage must escape and decode them without loss.
                sms.Text = "Hello; <world> & \u010de\u0161tina";
                sms.SendedDate = new DateTime(2026, 1, 2, 3, 4, 5);
                Recipient named = new Recipient("Anna", "+420777000777");
                DeliveryInfo delivered = new DeliveryInfo("p1", DeliveryState.Delivered);
                delivered.Date = new DateTime(2026, 1, 2, 3, 5, 0);
                named.DeliveryInfo.Add(delivered);
                Recipient typed = new Recipient("+420777000888");
                // The two recipients cover a named one with a delivered part and a date, and a
                // typed number whose delivery is disabled.
                typed.DeliveryInfo.Add(new DeliveryInfo("p2", DeliveryState.Disabled));
                sms.Recipients.Add(named);
                sms.Recipients.Add(typed);
                OutboxCSVMessage csv = new OutboxCSVMessage();
                csv.ID = 888002;
                csv.FileName = "/tmp/list.csv";
                csv.SendedDate = new DateTime(2026, 1, 3);
                csv.IsDeliveryDisabled = true;
                csv.SendedCount = 3;
                MessagesManager.OutboxMessages.Add(sms);
                MessagesManager.OutboxMessages.Add(csv);
                // The rows are saved, then removed from memory, so anything found after loading
                // must have come from the saved outbox.
                MessagesManager.messagesOutboxSave();
                MessagesManager.OutboxMessages.Remove(sms);
                MessagesManager.OutboxMessages.Remove(csv);

                int loaded = 0;
                MessagesManager.OutboxMessagesChangedHandler counter = delegate { loaded++; };
                MessagesManager.OutboxMessagesChanged += counter;
                // Loading runs in the background; its first OutboxMessagesChanged event is taken
                // as the sign that the rows are back.
                MessagesManager.MessagesOutboxLoadBegin();
                bool done = StandIn.WaitFor(() => loaded > 0, 10);
                MessagesManager.OutboxMessagesChanged -= counter;

                Assert.True(done);
                OutboxSMSMessage sms2 = (OutboxSMSMessage)MessagesManager.OutboxMessages[888001UL];
                Assert.Equal(sms.Text, sms2.Text);
                Assert.Equal(sms.SendedDate, sms2.SendedDate);
                // The recipient text joins the named recipient's name and the typed recipient's
                // number with a comma.
                Assert.Equal("Anna, +420777000888", sms2.RecipientText);
                Assert.Equal(ContactType.HandWriting, sms2.Recipients[1].Type);
                Assert.Equal(delivered.Date, sms2.GetDeliveryInfoByID("p1").Date);
                Assert.Equal(DeliveryState.Disabled, sms2.GetDeliveryInfoByID("p2").State);
                // The delivery part is found by its ID and leads back to the same recipient object
                // that holds it.
                Assert.Same(sms2.Recipients[0], sms2.GetRecipientByDeliveryInfoID("p1"));
                OutboxCSVMessage csv2 = (OutboxCSVMessage)MessagesManager.OutboxMessages[888002UL];
                Assert.Equal(csv.FileName, csv2.FileName);
                Assert.Equal(csv.SendedDate, csv2.SendedDate);
                Assert.True(csv2.IsDeliveryDisabled);
                Assert.Equal(3, csv2.SendedCount);
                // Looking up an ID that is not in the outbox gives null rather than throwing.
                Assert.Null(MessagesManager.OutboxMessages[1UL]);
            }
        }

        [Fact]
        public void DeleteAllEmptiesTheOutboxAndItsView()
        {
            using (MainForm form = NewForm())
            {
                // Adds five rows, 777001 to 777005. The list view fills on its own, so the test
                // waits until five items show.
                AddOutboxSms(777001, 777005, "delete me");
                ListView view = Field<ListView>(form, "outbox_ListView");
                Assert.True(StandIn.WaitFor(() => view.Items.Count == 5));

                // The user answers Yes to the handler's question.
                using (StandIn.AnswerModals(DialogResult.Yes))
                    Call(form, "outbox_deleteAllMenuItem_Click", form, EventArgs.Empty);

                // The outbox is empty as soon as the handler returns. The view empties later,
                // which is why that check waits.
                Assert.Equal(0, MessagesManager.OutboxMessages.Count);
                Assert.True(StandIn.WaitFor(() => view.Items.Count == 0));
            }
        }

        [Fact]
        public void OutboxViewReloadsAfterItShrankAndCutsOnlyTheSecondsOfADate()
        {
            using (MainForm form = NewForm())
            {
                // Sixty rows are added and the view is scrolled to row 50, so the reload starts
                // from a scrolled position that no longer exists after the outbox shrinks.
                AddOutboxSms(777101, 777160, "scroll");
                ListView view = Field<ListView>(form, "outbox_ListView");
                Assert.True(StandIn.WaitFor(() => view.Items.Count == 60));
                view.TopItem = view.Items[50];
                Assert.True(view.TopItem.Index > 5);
                foreach (IOutboxMessage m in MessagesManager.OutboxMessages.ToArray())
                {
                    if (m.ID > 777105)
                        MessagesManager.OutboxMessages.Remove(m);
                }
                // Only the five rows up to 777105 are left, and the reload must rebuild the view
                // with exactly those.
                Call(form, "ReloadOutboxMessages");
                Assert.Equal(5, view.Items.Count);

                ListViewItem row = view.Items[0];
                // The date column is given a time with seconds, and the status column a plain
                // sentence that a timer must not cut.
                row.SubItems[3].Text = "27.10.2006 08:45:02";
                row.SubItems[5].Text = "Delivery not requested";
                // The timer is run twice: "27.10.2006 08:45:02" becomes "27.10.2006 08:45" and
                // then stays that way. The status text is untouched by both runs.
                Call(form, "timer2_Tick", form, EventArgs.Empty);
                Call(form, "timer2_Tick", form, EventArgs.Empty);
                Assert.Equal("27.10.2006 08:45", row.SubItems[3].Text);
                Assert.Equal("Delivery not requested", row.SubItems[5].Text);
            }
        }

        [Fact]
        public void DraftSavedAndOpenedRestoresRecipientsTextAndOptions()
        {
            using (MainForm form = NewForm())
            {
                // The draft is written to its own temporary XML file, which is deleted again once
                // it has been opened.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
                SMSMessageFile draft = new SMSMessageFile();
                draft.Message = "draft text";
                draft.Recipients.Add(new Recipient("+420777000999"));
                draft.Recipients.Add(new Recipient("Anna", "+420777000123"));
                draft.Report = true;
                draft.ANumber = true;
                draft.Save(file);
                RecipientsManager.Recipients.Clear();

                // Opening the draft replaces the recipients, the message text and the check boxes
                // on the new-message page.
                Call(form, "OpenSMSFile", file);
                File.Delete(file);

                // The recipients are copied into an array so they can be checked by position, in
                // the order they were saved.
                Recipient[] recipients = new System.Collections.Generic.List<Recipient>(RecipientsManager.Recipients).ToArray();
                Assert.Equal(2, recipients.Length);
                // A typed number comes back as a typed number, shown without a name.
                Assert.Equal(ContactType.HandWriting, recipients[0].Type);
                Assert.Equal("+420777000999", recipients[0].DisplayString);
                Assert.Equal("Anna", recipients[1].DisplayName);
                Assert.Equal("draft text", Field<TextBox>(form, "newSMS_MessageTextBox").Text);
                Assert.True(Field<CheckBox>(form, "newSMS_ReportCheckBox").Checked);
                Assert.True(Field<CheckBox>(form, "newSMS_ANumberCheckBox").Checked);
                // The voice option was not set in the draft, so it must come back unchecked.
                Assert.False(Field<CheckBox>(form, "newSMS_VoiceCheckBox").Checked);
                RecipientsManager.Recipients.Clear();
            }
        }
    }
}
