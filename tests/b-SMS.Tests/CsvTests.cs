/*
 * Drives Backend's CSV bulk send end to end and checks the helpers behind the send page's preview.
 * SendCsv starts Backend.SendCSVBegin and pumps Windows messages on the test thread until the
 * worker thread ends. Meanwhile it gathers every OutboxCSVMessage that SendCSVCompleted raises;
 * failed and stopped sends report a null there. InitStatus points status bar updates at a form
 * made on the test thread. Other tests cover encoding detection, row validation, the preview's
 * texts, and how delivery reports update a stored CSV message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Calmera.Aweg.Client.Localization;
using Xunit;

namespace Calmera.Aweg.Client.Tests
{
    public class CsvTests
    {
        /// <summary>
        /// Sends a CSV file through Backend.SendCSVBegin against the backend stand-in and returns
        /// every message SendCSVCompleted reported, pumping the status bar's calls meanwhile; stop
        /// presses Stop right after the start.
        /// </summary>
        private static List<OutboxCSVMessage> SendCsv(string fileName, bool report, bool stop = false)
        {
            InitStatus();
            // The worker thread is kept in a private static field, which is read by reflection
            // both to check that no send is running and to wait for this one.
            FieldInfo sendThread = typeof(Backend).GetField("_sendCSVThread", BindingFlags.NonPublic | BindingFlags.Static);
            // A send still running would make SendCSVBegin show a modal message.
            Assert.False(sendThread.GetValue(null) is Thread && ((Thread)sendThread.GetValue(null)).IsAlive, "an earlier send did not end");
            // The gateway folder sits beside the CSV file, and the stop test later reads sent.txt
            // from it.
            StandIn.Use(Path.Combine(Path.GetDirectoryName(fileName), "gateway"), "https://localhost");
            List<OutboxCSVMessage> results = new List<OutboxCSVMessage>();
            // The handler may run on the worker thread, so additions are locked.
            Backend.SendCSVCompletedHandler handler = delegate(OutboxCSVMessage m) { lock (results) results.Add(m); };
            Backend.SendCSVCompleted += handler;
            try
            {
                // report is passed as the third flag; the first send test passes true and expects
                // IsDeliveryDisabled to be false.
                Backend.SendCSVBegin(fileName, false, report, false, false, false);
                if (stop)
                    Backend.CancelSendCSV = true;
                Thread thread = (Thread)sendThread.GetValue(null);
                DateTime end = DateTime.Now.AddSeconds(20);
                // Pumping lets status calls marshalled to this thread run while the worker lives;
                // the loop gives up after 20 seconds.
                while (thread.IsAlive && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.False(thread.IsAlive, "the send did not end");
            }
            finally
            {
                // Unsubscribing in finally keeps this handler from collecting results from later
                // tests' sends.
                Backend.SendCSVCompleted -= handler;
            }
            return results;
        }

        /// <summary>
        /// The status bar marshals to its form's thread: the form is made on this test's thread,
        /// which pumps while it waits (other tests' main windows may have taken the status bar).
        /// </summary>
        private static void InitStatus()
        {
            Form form = new Form();
            // Reading Handle creates the window on this thread, so the status calls are sent here.
            IntPtr handle = form.Handle;
            StatusManager.Init(form, new ToolStripStatusLabel(), new ToolStripProgressBar());
        }

        /// <summary>
        /// A worker that ends its process resumes the status queue: the next text is set on the
        /// form's thread, not the worker's.
        /// </summary>
        [Fact]
        public void ProcessHideStatusFromAWorkerSetsTheTextOnTheFormsThread()
        {
            Form form = new Form();
            IntPtr handle = form.Handle;
            ToolStripStatusLabel label = new ToolStripStatusLabel();
            StatusManager.Init(form, label, new ToolStripProgressBar());
            // Both thread IDs are recorded, because the label's TextChanged runs on whichever
            // thread set the text.
            int formThread = Thread.CurrentThread.ManagedThreadId, textThread = 0;
            // While the process shown here runs, the text added next waits in the queue; it is set
            // only once the worker hides the process.
            StatusManager.ProcessShowStatus("sending");
            StatusManager.AddStatusText("sent", 1);
            label.TextChanged += delegate { textThread = Thread.CurrentThread.ManagedThreadId; };
            Thread worker = new Thread(() => StatusManager.ProcessHideStatus());
            worker.Start();
            // Pumping while the worker lives lets its marshalled call run on this thread.
            while (worker.IsAlive)
                Application.DoEvents();
            Assert.Equal("sent", label.Text);
            Assert.Equal(formThread, textThread);
        }

        private static string TempFile(string name, string content, Encoding encoding)
        {
            // Each file gets a directory of its own, so the gateway folder and any unsent-rows
            // file sit beside it without meeting other tests' files.
            string dir = Path.Combine(Path.GetTempPath(), "csvtests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content, encoding);
            return path;
        }

        [Fact]
        public void SendCsvKeepsEveryRowAsARecipientOfOneOutboxMessage()
        {
            string longText = new string('x', 170);
            // UTF-8 without a BOM, accented text, a 170-character text and a third text that
            // itself contains ';'. The expected texts show that only the first ';' splits number
            // from text.
            string file = TempFile("list.csv", "420777000001;Příliš žluťoučký kůň\r\n420777000002;" + longText + "\r\n420777000003;third; with separator\r\n", new UTF8Encoding(false));

            // A stop of an earlier send must not cancel this one.
            Backend.CancelSendCSV = true;
            TimeSpan left = TimeSpan.Zero;
            // Keeps the largest remaining estimate seen across all reports.
            Backend.SendCSVEstimationOfTimeHandler estimate = delegate(TimeSpan running, TimeSpan remaining) { if (remaining > left) left = remaining; };
            Backend.SendCSVEstimationOfTime += estimate;
            List<OutboxCSVMessage> results = SendCsv(file, true);
            Backend.SendCSVEstimationOfTime -= estimate;
            // While rows remain to be sent, some time is left.
            Assert.True(left > TimeSpan.Zero);

            // One OutboxCSVMessage covers the whole file: it has a nonzero ID, three rows sent,
            // and one recipient per row in file order, each SentOut and each with a distinct
            // delivery ID.
            OutboxCSVMessage csv = Assert.Single(results);
            Assert.NotEqual(0UL, csv.ID);
            Assert.Equal(3, csv.SendedCount);
            Assert.False(csv.IsDeliveryDisabled);
            Assert.Equal(new[] { "420777000001", "420777000002", "420777000003" }, csv.Recipients.ConvertAll(r => r.Number).ToArray());
            Assert.Equal(new[] { "Příliš žluťoučký kůň", longText, "third; with separator" }, csv.Recipients.ConvertAll(r => r.Text).ToArray());
            Assert.All(csv.Recipients, r => Assert.Equal(DeliveryState.SentOut, r.State));
            Assert.Equal(3, new HashSet<string>(csv.Recipients.ConvertAll(r => r.ID)).Count);

            // The recipients were saved in their own file and come back for the stored message.
            OutboxCSVMessage stored = new OutboxCSVMessage();
            stored.ID = csv.ID;
            Assert.Equal(csv.Recipients[1].ID, stored.GetRecipientByDeliveryID(csv.Recipients[1].ID).ID);
            Assert.Equal(longText, stored.Recipients[1].Text);
        }

        [Fact]
        public void SeverityTwoStopWritesTheUnsentRowsToANewFile()
        {
            // The second row's number is rejected, so the send stops after one row has gone out.
            string file = TempFile("stop.csv", "420777000001;first\r\n12;rejected number\r\n420777000003;third\r\n", new UTF8Encoding(false));
            // The unsent-rows name is the CSV path without its four-character extension, followed
            // by Common.Filesufix and "2.csv"; e.g. dir/stop.csv becomes dir/stop + Filesufix +
            // 2.csv.
            string unsent = file.Remove(file.Length - 4) + Common.Filesufix + "2.csv";
            // A file of the same name left from an earlier stop is replaced, not overwritten in part.
            File.WriteAllText(unsent, new string('#', 200));

            // The 200 characters are more than the two unsent rows take, so if the file were only
            // partly overwritten, leftover characters would show up in the ReadAllLines check.
            List<OutboxCSVMessage> results = SendCsv(file, false);

            // The first result holds the one recipient that was sent, and a trailing null marks
            // the stop.
            Assert.Single(results[0].Recipients);
            Assert.Null(results[results.Count - 1]);
            // The send sets these static MainForm members; the flag is reset so later tests start
            // from false.
            Assert.True(MainForm.chyba_odesilani);
            MainForm.chyba_odesilani = false;
            Assert.Equal(unsent, MainForm.jmenoFilu);
            Assert.Equal(new[] { "12;rejected number", "420777000003;third" }, File.ReadAllLines(unsent));
            // odeslanoZ reads "1 z 3" for one row of three, zbyvaji counts the two rows left, and
            // duvod names the failing row by its 1-based number.
            Assert.Equal("1 z 3", MainForm.er.odeslanoZ);
            Assert.Equal(2, MainForm.er.zbyvaji);
            Assert.Contains("Invalid row 2", MainForm.er.duvod);
        }

        [Fact]
        public void FileThatCannotBeReadEndsTheSendWithItsError()
        {
            string file = TempFile("gone.csv", "420777000001;first\r\n", new UTF8Encoding(false));
            // Deleting the file keeps a well-formed path that cannot be read.
            File.Delete(file);

            Assert.Null(Assert.Single(SendCsv(file, false)));
            // The private status label is read back. StartsWith compares it with the format filled
            // with an empty string, so the reason text itself is not checked.
            ToolStripStatusLabel status = (ToolStripStatusLabel)typeof(StatusManager).GetField("_statusText", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.True(StandIn.WaitFor(() => status.Text.StartsWith(string.Format(Messages.SendCSVErrorStatus, ""))), status.Text);
        }

        [Fact]
        public void StopEndsTheSendAndItsBackend()
        {
            StringBuilder rows = new StringBuilder();
            // Rows run from 420777000000;row 0 up to 420777002999;row 2999, enough that the send
            // is still running when Stop is set.
            for (int i = 0; i < 3000; i++)
                rows.AppendFormat("420777{0:000000};row {0}\r\n", i);
            string file = TempFile("many.csv", rows.ToString(), new UTF8Encoding(false));

            // The backend's output fills the pipe once nobody reads it: it must be stopped, not waited for.
            List<OutboxCSVMessage> results = SendCsv(file, false, true);

            Assert.Null(Assert.Single(results));
            string sent = Path.Combine(Path.GetDirectoryName(file), "gateway", "sent.txt");
            // If sent.txt was written, it must hold fewer lines than the 3000 rows.
            Assert.True(!File.Exists(sent) || File.ReadAllLines(sent).Length < 3000);
        }

        [Fact]
        public void PreviewRowRulesAcceptBlankLinesAndAsciiDigitNumbersOnly()
        {
            // A blank line is no bad row, nor is one left with a lone '\r'.
            Assert.True(Helper.isItCorrectLine(""));
            Assert.True(Helper.isItCorrectLine("\r"));
            Assert.True(Helper.isItCorrectLine("  \t"));
            // A row with no ';' is rejected even when only a '\r' follows it.
            Assert.False(Helper.isItCorrectLine("420777000001 no separator\r"));

            Assert.True(Helper.isItOnlyNumbers("420777000001"));
            // A number needs at least one character and may contain only the digits 0 to 9; a plus
            // sign, a space and a trailing '\r' all fail.
            Assert.False(Helper.isItOnlyNumbers(""));
            Assert.False(Helper.isItOnlyNumbers("+420777000001"));
            Assert.False(Helper.isItOnlyNumbers("420 777 000"));
            Assert.False(Helper.isItOnlyNumbers("420777000001\r"));
            // Other scripts' digits are no numbers the gateway takes.
            Assert.False(Helper.isItOnlyNumbers("٤٢٠٧٧٧"));
            Assert.False(Helper.isItOnlyNumbers("４２０７７７"));
        }

        [Fact]
        public void PreviewOfACrlfFileShowsTheTextsWithoutTheLineEnd()
        {
            string longText = new string('x', 161);
            // CRLF line ends, so the preview must drop the '\r' and show the 161 x's and "two"
            // exactly.
            string file = TempFile("crlf.csv", "420777000001;" + longText + "\r\n420777000002;two\r\n", new UTF8Encoding(false));
            using (MainForm form = new MainForm())
            {
                TextBox fileName = (TextBox)MainFormTests.Field(form, "sendCSV_FileNameTextBox");
                fileName.Text = file;
                // The file dialog is cancelled: the name in the box is previewed.
                using (StandIn.AnswerModals(DialogResult.Cancel))
                    MainFormTests.Call(form, "sendCSV_BrowseButton_Click");

                ListView preview = (ListView)MainFormTests.Field(form, "sendCSV_PreviewListView");
                Assert.Equal(2, preview.Items.Count);
                Assert.Equal(longText, preview.Items[0].SubItems[1].Text);
                Assert.Equal("two", preview.Items[1].SubItems[1].Text);
                // The cancelled dialog leaves the typed name in the box.
                Assert.Equal(file, fileName.Text);
                // 161 characters go out as two SMS.
                Assert.StartsWith("1 ", ((Label)MainFormTests.Field(form, "longSMSwarming_label")).Text);
            }
        }

        [Fact]
        public void FileEncodingComesFromTheBomElseFromUtf8Validity()
        {
            // A BOM, bytes that are valid UTF-8, and an empty file all give UTF8; Assert.Same
            // requires the very Encoding.UTF8 instance.
            Assert.Same(Encoding.UTF8, Helper.GetFileEncoding(TempFile("a.csv", "420;ř", new UTF8Encoding(true))));
            Assert.Same(Encoding.UTF8, Helper.GetFileEncoding(TempFile("b.csv", "420;ř", new UTF8Encoding(false))));
            Assert.Same(Encoding.UTF8, Helper.GetFileEncoding(TempFile("c.csv", "", new UTF8Encoding(false))));

            string utf16 = TempFile("d.csv", "420;ř", Encoding.Unicode);
            Encoding found = Helper.GetFileEncoding(utf16);
            // UTF-16 with its BOM is detected as Encoding.Unicode.
            Assert.Equal(Encoding.Unicode, found);
            // The send page and Backend.SendCSV accept only these two.
            Assert.True(found != Encoding.UTF8 && found != Encoding.Default);
            Encoding read = null;
            // ReadFileContent decodes with the detected encoding rather than the Default fallback,
            // and it reports that encoding through read.
            Assert.Equal("420;ř", Helper.ReadFileContent(utf16, ref read, Encoding.Default));
            Assert.Equal(Encoding.Unicode, read);

            string cp1250 = TempFile("e.csv", "", Encoding.ASCII);
            // These bytes are written directly with no BOM, and the test expects the Default
            // fallback for them.
            File.WriteAllBytes(cp1250, new byte[] { 0x34, 0x32, 0x30, 0x3B, 0xF8, 0x65 });
            Assert.Same(Encoding.Default, Helper.GetFileEncoding(cp1250));
        }

        [Fact]
        public void ReportsUpdateTheDeliverySummaryOfACsvMessage()
        {
            InitStatus();
            OutboxCSVMessage csv = new OutboxCSVMessage();
            // A random ID between 990000000 and 990999999 keeps this message apart from others in
            // the shared outbox and in stored files.
            csv.ID = 990000000UL + (ulong)new Random().Next(1000000);
            csv.FileName = "/tmp/report.csv";
            foreach (string n in new[] { "1", "2", "3" })
            {
                // Three recipients with delivery IDs d1, d2 and d3, all SentOut, so none counts as
                // delivered yet.
                RecipientCSV r = csv.Recipients.Add("42077700000" + n, "text " + n);
                r.ID = "d" + n;
                r.State = DeliveryState.SentOut;
            }
            // BackendDataParser is private and static and takes one output line, so it is invoked
            // by reflection.
            MethodInfo parser = typeof(Backend).GetMethod("BackendDataParser", BindingFlags.NonPublic | BindingFlags.Static);
            // Adding the message gives a report that carries csv.ID a message to match; finally
            // removes it again.
            MessagesManager.OutboxMessages.Add(csv);
            try
            {
                Assert.Equal(0, csv.DeliveredCount);
                Assert.Equal("", csv.DeliveredDateText);

                // The line gives a time, REPORT:, then the delivery ID, the message ID, a state
                // and a date. Here state 2 marks d2 Delivered, and the date is shown as 27.10.2006
                // 08:45:02.
                parser.Invoke(null, new object[] { "08:45:02 REPORT:d2," + csv.ID + ",2,27/10/2006 08:45:02" });
                Assert.Equal(DeliveryState.Delivered, csv.Recipients[1].State);
                Assert.Equal(1, csv.DeliveredCount);
                Assert.Equal("27.10.2006 08:45:02", csv.DeliveredDateText);

                // A report of another state counts nothing; nothing changed since.
                parser.Invoke(null, new object[] { "09:00:00 REPORT:d1," + csv.ID + ",5,27/10/2006 09:00:00" });
                Assert.Equal(DeliveryState.NotDelivered, csv.Recipients[0].State);
                Assert.Equal(1, csv.DeliveredCount);
                // UpdateDelivery returns false when the summary is unchanged.
                Assert.False(csv.UpdateDelivery());

                // The last delivery date is the latest of the delivered recipients.
                csv.Recipients[2].AddDeliveryInfo("d3", DeliveryState.Delivered, "27/10/2006 10:00:00");
                Assert.True(csv.UpdateDelivery());
                Assert.Equal(2, csv.DeliveredCount);
                Assert.Equal("27.10.2006 10:00:00", csv.DeliveredDateText);

                // A fresh message with the same ID reads the states and the summary back from
                // storage.
                OutboxCSVMessage stored = new OutboxCSVMessage();
                stored.ID = csv.ID;
                Assert.Equal(new[] { DeliveryState.NotDelivered, DeliveryState.Delivered, DeliveryState.Delivered }, stored.Recipients.ConvertAll(r => r.State).ToArray());
                Assert.Equal(2, stored.DeliveredCount);
                Assert.Equal("27.10.2006 10:00:00", stored.DeliveredDateText);
            }
            finally
            {
                // Removal in finally keeps this message out of the shared outbox for other tests.
                MessagesManager.OutboxMessages.Remove(csv);
            }
        }
    }
}
