/*
 * Runs an external SMS backend program as child processes and turns its standard output into
 * application state. One long-lived process holds the live connection: a worker thread reads its
 * lines and hands them to a parser that reacts to connection results, delivery reports and
 * incoming messages. Short-lived processes carry each send: one per recipient for SMS, one per CSV
 * file (run on a background thread), plus service messages and the config and version queries.
 * Every command line is built from Settings, and output lines are recognised by prefixes such as
 * CONNECTED:, REPORT:, SM:, ID: and STATUS:. State is shared through static fields: the reported
 * connection state, the cancel flags polled by the send loops, and an acknowledgement manager that
 * queues report and message IDs and saves the outbox when it sends them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using log4net;
using Calmera.Aweg.Client.Localization;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Frontend to SMSBackend
    /// </summary>
    internal class Backend
    {
        #region Private Members

        /// <summary>
        /// log4net logger. Only SendSMS writes to it, recording its progress, the masked arguments,
        /// every output line and failures.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(Backend));
        /// <summary>
        /// Indicate that sending of SMS message should be cancelled.
        /// </summary>
        internal static bool CancelSendSMS = false;

        /// <summary>
        /// Indicate that sending of CSV file should be cancelled.
        /// </summary>
        internal static bool CancelSendCSV = false;

        /// <summary>
        /// Ready-made SendSMSHandler over SendSMS, for callers that invoke it through that delegate
        /// signature.
        /// </summary>
        internal static SendSMSHandler sendSMSHandler = new SendSMSHandler(SendSMS);

        #endregion

        #region Delegates

        internal delegate void BackendConsoleOutputHandler(string s);
        public delegate void BackendDataReceivedHandler(string data);
        public delegate void BackendStateChangedHandler(BackendState state);
        internal delegate void SendCSVCompletedHandler(OutboxCSVMessage csv);
        /// <summary>
        /// running is the time since SendCSV started; remaining is the estimate computed in its
        /// read loop.
        /// </summary>
        internal delegate void SendCSVEstimationOfTimeHandler(TimeSpan running, TimeSpan remaining);
        /// <summary>
        /// Same shape as SendSMS. The result holds one outbox message per recipient that completed,
        /// or is null on cancel or on an exception.
        /// </summary>
        internal delegate OutboxSMSMessage[] SendSMSHandler(string message, Recipient[] recipients, bool report, bool voice, bool anumber, bool cstoascii);
        /// <summary>
        /// Mirrors SendCSVBegin's options apart from cstoascii, but returns the resulting CSV
        /// outbox message.
        /// </summary>
        internal delegate OutboxCSVMessage SendCSVHandler(string filename, bool random, bool report, bool voice, bool anumber);

        #endregion

        #region Events

        /// <summary>
        /// Raised when output from SMSBackend is received.
        /// </summary>
        internal static event BackendConsoleOutputHandler BackendConsoleOutput;

        /// <summary>
        /// Raised when sending of CSV file is completed.
        /// </summary>
        internal static event SendCSVCompletedHandler SendCSVCompleted;

        /// <summary>
        /// Raised when machine time remaining is calculated.
        /// </summary>
        internal static event SendCSVEstimationOfTimeHandler SendCSVEstimationOfTime;

        /// <summary>
        /// Raised when SMSBackend and AWEG server send data.
        /// </summary>
        public static event BackendDataReceivedHandler BackendDataReceived;

        /// <summary>
        /// Raised when state of SMSBackend or server changed.
        /// </summary>
        public static event BackendStateChangedHandler BackendStateChanged;

        #endregion

        #region Static Fields and Constructor

        /// <summary>
        /// Worker that SendCSVBegin starts; its IsAlive check is what refuses a second CSV send
        /// while one is still running.
        /// </summary>
        private static Thread _sendCSVThread = null;
        /// <summary>
        /// Persistent connection process. Connect replaces it only when there is none or it has
        /// exited, and Disconect kills, disposes and nulls it.
        /// </summary>
        private static Process _backendProcess = null;
        /// <summary>
        /// The persistent backend, whose standard input takes the acknowledgements.
        /// </summary>
        internal static Process BackendProcess { get { return _backendProcess; } }
        /// <summary>
        /// Queues the IDs from REPORT and SM lines as acknowledgement items. Its AcknowledgeSent
        /// event is wired to save the outbox.
        /// </summary>
        private static BackendAcknowledgeManager baManager = new BackendAcknowledgeManager();
        /// <summary>
        /// Thread running BackendThreadWorker. Disconect joins it after killing the process, so the
        /// worker's final Offline report comes before Disconect returns.
        /// </summary>
        private static Thread _backendThread = null;
        /// <summary>
        /// Loop condition of BackendThreadWorker: while it is true, a backend that ends is started
        /// again. Connect sets it and Disconect clears it.
        /// </summary>
        private static bool _backendRestartOnExit = true;
        /// <summary>
        /// Last state passed to ReportBackendState. It backs IsOnline; the direct
        /// BackendStateChanged calls in the parsers do not change it.
        /// </summary>
        private static BackendState _backendState = BackendState.Offline;
        /// <summary>
        /// The static constructor subscribes once, before any member is used, so every
        /// acknowledgement sent by the manager leads to an outbox save.
        /// </summary>
        static Backend()
        {
            baManager.AcknowledgeSent += new BackendAcknowledgeManager.AcknowledgeSentEventArgs(baManager_AcknowledgeSent);
        }

        /// <summary>
        /// Saves the outbox each time the manager reports acknowledgements sent; it returns true
        /// unconditionally.
        /// </summary>
        private static bool baManager_AcknowledgeSent()
        {
            MessagesManager.messagesOutboxSave();
            return true;
        }

        #endregion

        #region Public Static Methods And Properties


        public static string procesArguments = "";
        public static string procesTime = "";
        public static string procesID = "";
        // Vytvoření spojení se serverem.
        public static void Connect()
        {
            // Returns early while a running connection process exists, so a repeated Connect
            // starts neither a second backend nor a second worker.
            if (_backendProcess != null && !_backendProcess.HasExited)
                return;

            ReportBackendState(BackendState.Connecting);

            // Reset because an earlier Disconect left it false; without this the new worker would
            // leave its loop after the first disconnection.
            _backendRestartOnExit = true;

            // The process object gets its arguments here but is started on the worker thread,
            // which also reads its output.
            _backendProcess = CreateBackendProcess();


            // For address host, user u and password p the string is " -a host
            // --frontend_name=b-SMS,<version> -l u:p -G -M", followed by the proxy option when
            // enabled.
            StringBuilder arguments = new StringBuilder();
            arguments.AppendFormat(" -a {0}", Settings.ConnectionAddress);
            arguments.Append(CreateArgumentFrontendName());
            // The worker masks the displayed arguments by cutting at the first colon after " -l "
            // and appending ":**** -G -M". That reproduces this command line only while -G and -M
            // follow the credentials directly.
            arguments.AppendFormat(" -l {0}:{1}", Settings.ConnectionUserName, Settings.ConnectionPassword);
            arguments.Append(" -G");
            arguments.Append(" -M");
            // The proxy option goes last, so the masked display drops it along with the password.
            if (Settings.ProxyEnabled)
            {
                arguments.Append(CreateArgumentProxy());
            }

            _backendProcess.StartInfo.Arguments = arguments.ToString();

            // Reading runs on its own thread because ReadLine blocks until the backend writes a
            // line or closes its output.
            _backendThread = new Thread(new ThreadStart(BackendThreadWorker));
            _backendThread.Start();
        }

        //Ukončeni spojeni se serverem
        public static void Disconect()
        {
            // An exception at any step skips the steps after it and is swallowed, so callers see
            // no error from Disconect.
            try
            {
                if (_backendProcess != null)
                {
                    // Handlers see Disconnecting here and, from the worker, Connecting then
                    // Offline before Join returns.
                    ReportBackendState(BackendState.Disconnecting);

                    // Cleared before Kill so the worker, whose read ends when the process dies,
                    // leaves its loop and reports Offline instead of continuing. It is waited for, so a
                    // Connect right after cannot set the flag again before the worker has read it.
                    _backendRestartOnExit = false;
                    _backendProcess.Kill();
                    _backendThread.Join();
                    // Disposed only after Join, because the worker reads this process's output and
                    // calls Start on it until it leaves its loop.
                    _backendProcess.Dispose();
                    _backendProcess = null;
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Stores the state and then raises BackendStateChanged on the calling thread. For calls
        /// from BackendThreadWorker and the parser, that is the worker thread rather than the UI
        /// thread.
        /// </summary>
        private static void ReportBackendState(BackendState state)
        {
            _backendState = state;

            if (BackendStateChanged != null)
                BackendStateChanged(state);
        }

        /// <summary>
        /// Starts the persistent backend and publishes its masked arguments, process id and start
        /// time to ConnectionDetailsForm. It passes every output line to BackendDataParser until
        /// the output ends, starting the same process object again while _backendRestartOnExit is
        /// set.
        /// </summary>
        private static void BackendThreadWorker()
        {
            // New threads do not take the UI thread's culture, so each entry point sets it for
            // localized resources used on this thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

            _backendProcess.Start();

            // Cuts the argument string at the colon after "-l USER" and appends a fixed masked tail, so the
            // connection details form never shows the password nor the proxy credentials after it.
            Calmera.Aweg.Client.ConnectionDetailsForm.Argument = _backendProcess.StartInfo.Arguments.Remove(_backendProcess.StartInfo.Arguments.IndexOf(':', _backendProcess.StartInfo.Arguments.IndexOf(" -l "))) + ":**** -G -M";

            // Read once after the first Start; a restart further down reuses the process object
            // without updating these values.
            Calmera.Aweg.Client.ConnectionDetailsForm.ID = _backendProcess.Id.ToString();
            Calmera.Aweg.Client.ConnectionDetailsForm.Time = _backendProcess.StartTime.ToString();

            string data;
            do
            {
                try
                {
                    // ReadLine returns null once the backend closes its output, normally on exit.
                    // An exception from the read is swallowed and ends the inner loop the same
                    // way.
                    while ((data = _backendProcess.StandardOutput.ReadLine()) != null)
                    {
                        // The parser swallows its own exceptions, so one malformed line does not
                        // stop the reading.
                        BackendDataParser(data);
                    }
                }
                catch
                {
                }
                // Only after Disconect cleared the flag does the loop end, reporting Connecting
                // first and Offline right after. A backend that ended by itself (a crash, a dropped
                // server) while the flag is still set is started again and connects anew.
                ReportBackendState(BackendState.Connecting);
                if (_backendRestartOnExit)
                {
                    // Start on the same Process object reuses the StartInfo built in Connect, so
                    // the restarted backend gets identical arguments.
                    _backendProcess.Start();
                }
            } while (_backendRestartOnExit);


            // Reached only after Disconect cleared the flag and the last read ended.
            ReportBackendState(BackendState.Offline);

        }

        /// <summary>
        /// Handles TRYING: and CONNECTED: lines the same way as BackendDataParser, without the
        /// REPORT: and SM: branches. It raises BackendStateChanged directly and calls
        /// ReportBackendState only for a successful connection.
        /// </summary>
        private static void BackendConnecting(string data)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

            try
            {
                if (data != null && data != "")
                {
                    // Every non-empty line is appended, trimmed, to the text that
                    // ConnectionDetailsForm shows.
                    Calmera.Aweg.Client.ConnectionDetailsForm.TextZobrazit = Calmera.Aweg.Client.ConnectionDetailsForm.TextZobrazit + (data.Trim() + "\n");

                    data = data.Trim();
                    // The first nine characters of any longer line are dropped before the prefixes
                    // are tested, whatever they contain. For example, "ABCDEFGHICONNECTED:1;x=y"
                    // becomes "CONNECTED:1;x=y"; a line of nine characters or fewer is tested as
                    // it is.
                    if (data.Length > 9)
                    {
                        data = data.Remove(0, 9);
                    }

                    if (data.StartsWith("TRYING:"))
                    {
                        BackendStateChanged(BackendState.Connecting);

                    }
                    else if (data.StartsWith("CONNECTED:"))
                    {

                        // Index 10 is the character right after "CONNECTED:". A '0' reports
                        // Offline and shows the text from index 12 on, skipping "CONNECTED:0;", so
                        // "CONNECTED:0;denied" shows "denied".
                        if (data[10] == '0')
                        {
                            BackendStateChanged(BackendState.Offline);
                            MainForm.ShowstatusText = data.Remove(0, 12);

                        }
                        else
                        {
                            Calmera.Aweg.Client.MainForm.bylPripojen = true;
                            // Removes "CONNECTED:1;", leaving the semicolon-separated fields
                            // described in the comment below.
                            data = data.Remove(0, 12);
                            if (data == "")
                            {
                                Settings.ANumber = "";
                            }
                            // jinak po spojeni bylo zapsano CONNECTED:1;U_...=...;2958;128;1310;632;27/10/2006 08:45:02;;333.0
                            string[] data_split = data.Split(';');

                            for (int i = 0; i < data_split.Length; i++)
                            {
                                if (data_split[i].Contains("="))
                                {
                                    // Cuts the field at its first '=' to get the key, e.g.
                                    // "U_smForwardType=MFU" gives "U_smForwardType".
                                    string item = data_split[i].Remove(data_split[i].IndexOf('='), data_split[i].Length - data_split[i].IndexOf('='));
                                    switch (item)
                                    {
                                        case "U_anumber":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            if (data != null || data != "")
                                            {
                                                // A number starting with the Czech country code gets
                                                // a plus sign, e.g. "420123456789" becomes
                                                // "+420123456789". Other numbers are stored
                                                // unchanged.
                                                if (data.StartsWith("420"))
                                                {
                                                    data = data.Insert(0, "+");
                                                }
                                                Settings.ANumber = data;

                                            }
                                            else
                                            {
                                                Settings.ANumber = "";
                                            }
                                            break;
                                        case "U_smATExpiry":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            Settings.SmsAvability = data;
                                            break;
                                        case "U_smForwardType":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            // Maps the forwarding type to a number: "MFO" gives 1,
                                            // "MFU" gives 2, and an empty or any other value gives
                                            // 0.
                                            if (data == "")
                                            {
                                                Settings.RedirectingIncomingMessages = 0;
                                            }
                                            else if (data == "MFU")
                                            {
                                                Settings.RedirectingIncomingMessages = 2;
                                            }
                                            else if (data == "MFO")
                                            {
                                                Settings.RedirectingIncomingMessages = 1;
                                            }
                                            else
                                            {
                                                Settings.RedirectingIncomingMessages = 0;
                                            }
                                            break;
                                        case "U_smForwardTargetNo":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            Settings.RedirectingNumber = data;
                                            break;
                                        case "U_smForwardTargetEmail":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            data = System.Uri.UnescapeDataString(data);
                                            Settings.RedirectingEmail = data;
                                            break;
                                        case "S_smATExpiryList":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            // Turns the slash-separated list into a
                                            // semicolon-separated one: each part is appended with
                                            // ';' and the last ';' is removed, so "1/7/30" becomes
                                            // "1;7;30".
                                            string[] dataSplit = data.Split('/');
                                            data = "";
                                            for (int j = 0; j < dataSplit.Length; j++)
                                            {
                                                data = data + dataSplit[j] + ";";
                                            }
                                            data = data.Remove(data.Length - 1);
                                            Settings.SMSAvabilityList = data;
                                            break;
                                        case "U_prepaid_account":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            // Expects three slash-separated parts. With fewer, the
                                            // indexing throws, the outer catch ends the line, and
                                            // the Online report below is never reached.
                                            string[] split = data.Split('/');
                                            Settings.AccountNumber = split[0];
                                            Settings.AccountMoneyLeft = split[1];
                                            Settings.AccountExpireDate = split[2];
                                            break;
                                    }
                                }
                            }
                            // After all fields are read, the status bar text is reset. Handlers
                            // then receive Online twice: once directly and once through
                            // ReportBackendState, which also makes IsOnline true.
                            MainForm.ShowstatusText = Calmera.Aweg.Client.MainForm.Resources.GetString("statusBar_Text.Text");
                            BackendStateChanged(BackendState.Online);
                            ReportBackendState(BackendState.Online);
                        }

                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles each line from the persistent backend. The line is appended to the connection
        /// details text, stripped of its first nine characters when longer, and dispatched on its
        /// prefix: TRYING:, REPORT:, SM: or CONNECTED:. Any exception is swallowed so the worker
        /// keeps reading.
        /// </summary>
        private static void BackendDataParser(string data)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

            try
            {
                if (data != null && data != "")
                {
                    Calmera.Aweg.Client.ConnectionDetailsForm.TextZobrazit = Calmera.Aweg.Client.ConnectionDetailsForm.TextZobrazit + (data.Trim() + "\n");

                    data = data.Trim();
                    if (data.Length > 9)
                    {
                        data = data.Remove(0, 9);
                    }

                    if (data.StartsWith("TRYING:"))
                    {
                        BackendStateChanged(BackendState.Connecting);

                    }
                    else if (data.StartsWith("REPORT:"))
                    {
                        try // kdyby byla jina chyba
                        {
                            // HACK: V textu není určeno, že to je MSISDN, do předžší verze je tam SMS ID, s touto verzí přijdou oboje parametry
                            // ID, MSISDN, STATE, DATE
                            // Hack proto pracuje s tím, že to má 1x, a 2x a převede do standardního zpracování
                            bool old = true;
                            // The loop body runs only once, because old is cleared on entry. Each
                            // continue below re-tests the now-false condition and leaves the loop,
                            // skipping the acknowledgement for that report.
                            while (old)
                            {
                                // assume that it's the old keying
                                old = false;
                                // Comma-separated fields as the code reads them: [0] delivery id,
                                // [1] outbox message id, [2] state code, [3] date.
                                // "REPORT:77,1234,2,<date>" marks delivery 77 of outbox message
                                // 1234 as delivered.
                                string[] items = data.Substring("REPORT:".Length).Split(new char[] {','});
                                // A non-numeric id, or fewer than four fields, throws, and the
                                // surrounding catch drops the report.
                                IOutboxMessage message = MessagesManager.OutboxMessages[ulong.Parse(items[1])];
                                DeliveryState state;
                                // Only state code "2" counts as delivered; every other code
                                // becomes NotDelivered.
                                if (items[2] == "2")
                                    state = DeliveryState.Delivered;
                                else
                                    state = DeliveryState.NotDelivered;
                                if (message != null)
                                {
                                    if (message is OutboxSMSMessage)
                                    {
                                        OutboxSMSMessage sms = (OutboxSMSMessage) message;
                                        Recipient recipient = sms.GetRecipientByDeliveryInfoID(items[0]);
                                        // No matching recipient ends the loop, as explained above,
                                        // so neither the state nor an acknowledgement is recorded.
                                        if (recipient == null)
                                            continue;

                                        DeliveryInfo deliveryInfo = sms.GetDeliveryInfoByID(items[0]);
                                        if (deliveryInfo == null)
                                            continue;

                                        // Only a change of state updates the date, writes status
                                        // text and raises the outbox change event. A repeated
                                        // report only refreshes LastDeliveryCheck below and is
                                        // acknowledged again.
                                        if (deliveryInfo.State != state)
                                        {
                                            deliveryInfo.State = state;
                                            deliveryInfo.Date = Helper.ToDateTime(items[3]);

                                            if (deliveryInfo.State == DeliveryState.Delivered)
                                            {
                                                StatusManager.AddStatusText(Messages.SendedMessageInfo, recipient.DisplayString);
                                            }
                                            else
                                            {
                                                StatusManager.AddStatusText(Messages.NotSendedMessageInfo + recipient.DisplayString);
                                            }
                                            MessagesManager.OutboxMessagesChangedEvent();
                                        }

                                        MessagesManager.LastDeliveryCheck = Helper.ToDateTime(items[3]);
                                    }
                                    else if (message is OutboxCSVMessage)
                                    {
                                        OutboxCSVMessage csv = (OutboxCSVMessage) message;
                                        RecipientCSV recipient = csv.GetRecipientByDeliveryID(items[0]);
                                        if (recipient == null)
                                            continue;

                                        // Compares the recipient's state before adding the
                                        // delivery record; the message tested afterwards uses the
                                        // state after AddDeliveryInfo.
                                        if (recipient.State != state)
                                        {
                                            recipient.AddDeliveryInfo(items[0], state, items[3]);
                                            if (recipient.State == DeliveryState.Delivered)
                                            {
                                                StatusManager.AddStatusText(Messages.SendedMessageInfo, recipient.Number);
                                            }
                                            else
                                            {
                                                StatusManager.AddStatusText(Messages.NotSendedMessageInfo + recipient.Number);
                                            }
                                            // The CSV message's UpdateDelivery runs before the
                                            // outbox change event, so handlers of that event see
                                            // the message after the update.
                                            csv.UpdateDelivery();
                                            MessagesManager.OutboxMessagesChangedEvent();
                                        }
                                    }

                                    // Queued for every report whose outbox message was found and
                                    // not skipped above, including reports whose state had not
                                    // changed.
                                    baManager.AddItem(new AcknowledgeItem(items[0], AckType.Report));
                                    MessagesManager.LastDeliveryCheck = Helper.ToDateTime(items[3]);
                                }
                            }

                        }
                        catch
                        {
                        }
                    }
                    else if (data.StartsWith("SM:"))
                    {
                        // Semicolon-separated fields as read here: [0] message id, [1] sender
                        // number, [3] date, [5] percent-escaped text; [2] and [4] are not used.
                        // Fewer than six fields throws, and the outer catch drops the message.
                        string[] items = data.Substring("SM:".Length).Split(';');
                        InboxMessage message = new InboxMessage();
                        message.ID = items[0];
                        message.Sender = items[1];

                        bool found = false;
                        // The sender's name comes from the first contact with a number exactly
                        // equal to the sender string. Any difference in formatting means no match,
                        // and SenderName stays unset.
                        foreach (Contact contact in ContactsManager.Contacts)
                        {
                            for (int j = 0; j < contact.Numbers.Count; j++ )
                            {
                                if (contact.Numbers[j].Number == items[1])
                                {
                                    message.SenderName = contact.DisplayName;
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                                break;
                        }

                        message.date = items[3];
                        message.Text = System.Uri.UnescapeDataString(items[5]);
                        // The acknowledgement is queued before the message joins
                        // MainForm.newSmsRecived for the UI to pick up.
                        baManager.AddItem(new AcknowledgeItem(message.ID, AckType.Message));
                        MainForm.newSmsRecived.Add(message);


                    }
                    else if (data.StartsWith("CONNECTED:"))
                    {
                        // Same test as in BackendConnecting: index 10 is the result digit after
                        // "CONNECTED:", and '0' means the connection was refused.
                        if (data[10] == '0')
                        {
                            BackendStateChanged(BackendState.Offline);
                            MainForm.ShowstatusText = data.Remove(0, 12);

                        }
                        else
                        {
                            Calmera.Aweg.Client.MainForm.bylPripojen = true;
                            // Strips "CONNECTED:1;". An empty remainder clears the stored A-number
                            // before the field loop runs.
                            data = data.Remove(0, 12);
                            if (data == "")
                            {
                                Settings.ANumber = "";
                            }
                            // jinak po spojeni bylo zapsano CONNECTED:1;U_...=...;2958;128;1310;632;27/10/2006 08:45:02;;333.0
                            string[] data_split = data.Split(';');

                            for (int i = 0; i < data_split.Length; i++)
                            {
                                if (data_split[i].Contains("="))
                                {
                                    string item = data_split[i].Remove(data_split[i].IndexOf('='), data_split[i].Length - data_split[i].IndexOf('='));
                                    // Same key handling as in BackendConnecting; each value is
                                    // taken after the '=' by Helper.RemoveTextBeforeEqualSing.
                                    switch (item)
                                    {
                                        case "U_anumber":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            if (data != null || data != "")
                                            {
                                                if (data.StartsWith("420"))
                                                {
                                                    data = data.Insert(0, "+");
                                                }
                                                Settings.ANumber = data;

                                            }
                                            else
                                            {
                                                Settings.ANumber = "";
                                            }
                                            break;
                                        case "U_smATExpiry":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            Settings.SmsAvability = data;
                                            break;
                                        case "U_smForwardType":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            if (data == "")
                                            {
                                                Settings.RedirectingIncomingMessages = 0;
                                            }
                                            else if (data == "MFU")
                                            {
                                                Settings.RedirectingIncomingMessages = 2;
                                            }
                                            else if (data == "MFO")
                                            {
                                                Settings.RedirectingIncomingMessages = 1;
                                            }
                                            else
                                            {
                                                Settings.RedirectingIncomingMessages = 0;
                                            }
                                            break;
                                        case "U_smForwardTargetNo":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            Settings.RedirectingNumber = data;
                                            break;
                                        case "U_smForwardTargetEmail":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            data = System.Uri.UnescapeDataString(data);
                                            Settings.RedirectingEmail = data;
                                            break;
                                        case "S_smATExpiryList":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            string[] dataSplit = data.Split('/');
                                            data = "";
                                            for (int j = 0; j < dataSplit.Length; j++)
                                            {
                                                data = data + dataSplit[j] + ";";
                                            }
                                            data = data.Remove(data.Length - 1);
                                            Settings.SMSAvabilityList = data;
                                            break;
                                        case "U_prepaid_account":
                                            data = Helper.RemoveTextBeforeEqualSing(data_split[i]);
                                            // For example "111111111/1399.1699/0.0" sets the
                                            // account number, money left and expiry parts in that
                                            // order.
                                            string[] split = data.Split('/');
                                            Settings.AccountNumber = split[0];
                                            Settings.AccountMoneyLeft = split[1];
                                            Settings.AccountExpireDate = split[2];
                                            break;
                                        //u_prepaid_account = 111111111/1399.1699(1399 is the credit that is left , 1699 is the sum of money you have paid)/0.0(0.0 the number of expired days)
                                    }
                                }
                            }
                            MainForm.ShowstatusText = Calmera.Aweg.Client.MainForm.Resources.GetString("statusBar_Text.Text");
                            BackendStateChanged(BackendState.Online);
                            // As in BackendConnecting, Online reaches handlers twice and IsOnline
                            // becomes true.
                            ReportBackendState(BackendState.Online);
                        }
                    }

                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follows _backendState, which only ReportBackendState sets. A refused CONNECTED:0 line
        /// raises Offline directly and does not by itself make this false.
        /// </summary>
        public static bool IsOnline
        {
            get { return _backendState == BackendState.Online; }
        }

        #endregion

        #region Internal Static Methods

        /// <summary>
        /// Creates process object for SMSBackend.
        /// </summary>
        /// <returns>Created process object for SMSBackend</returns>
        public static Process CreateBackendProcess()
        {
            // Sets the culture on whichever thread calls it; the thread setup in the other entry
            // points repeats this.
            System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

            // Builds but does not start the process: no shell and no window, with all three
            // standard streams redirected and standard output decoded as UTF-8. UseShellExecute
            // must stay false for the redirection to be allowed.
            return new Process
            {
                StartInfo =
                    {
                        FileName = Helper.SMSBackendPath,
                            StandardOutputEncoding = System.Text.Encoding.UTF8,
                        RedirectStandardError = true,
                        RedirectStandardInput = true,
                        RedirectStandardOutput = true,
                        UseShellExecute = false,
                        CreateNoWindow = true
                    }
            };
        }

        /// <summary>
        /// Returns " -d" followed directly by the comma-joined numbers with spaces removed, e.g.
        /// "+420 123 456" and "777 111" give " -d+420123456,777111". An empty array gives an empty
        /// string.
        /// </summary>
        private static string CreateArgumentDestination(Recipient[] recipients)
        {
            if (recipients.Length == 0)
                return "";

            string argument = " -d";

            List<string> numbers = new List<string>();
            foreach (Recipient recipient in recipients)
            {
                numbers.Add(recipient.Number.Replace(" ", ""));
            }

            argument += String.Join(",", numbers.ToArray());

            return argument;
        }

        private static string CreateArgumentFrontendName()
        {
            // Appended to every backend call except the version query; the value is "b-SMS" plus
            // the application's product version.
            return " --frontend_name=b-SMS," + Application.ProductVersion;
        }

        public static string CreateArgumentProxy()
        {
            if (String.IsNullOrEmpty(Settings.ProxyHost))
                return "";

            string argument = " --proxy=http://";
            if (Settings.ProxyAuthorized
                    && !String.IsNullOrEmpty(Settings.ProxyUserName))
            {
                argument += Settings.ProxyUserName;
                if (!String.IsNullOrEmpty(Settings.ProxyPassword))
                {
                    argument += ":" + Settings.ProxyPassword;
                }
                argument += "@";
            }

            argument += Settings.ProxyHost;

            if (!String.IsNullOrEmpty(Settings.ProxyPort))
            {
                argument += ":" + Settings.ProxyPort;
            }

            return argument;
        }

        /// <summary>
        /// Sends SMS message to AWEG server, one backend call per recipient.
        /// </summary>
        /// <param name="message">Text message for sending to AWEG server</param>
        /// <param name="recipients">Recipients of message</param>
        /// <param name="report">If true, application requests for delivery reports for each recipient.</param>
        /// <param name="voice">If true, an automated 4-second voice call is initiated rather than sending an SMS message. The use of this parameter has extra costs.</param>
        /// <param name="anumber">If true, recipient gets sender information with each message.</param>
        /// <returns>Array of sended SMS message</returns>
        internal static OutboxSMSMessage[] SendSMS(string message, Recipient[] recipients, bool report, bool voice, bool anumber, bool cstoascii)
        {
            // Sends the text through one backend process per recipient, reading each process's
            // output to build that recipient's outbox message and delivery records. It returns the
            // collected messages, or null on cancel or exception.
            System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

            Log.Info("Started Backend.SendSMS");
            // Logs only the recipient count, not the numbers themselves.
            Log.DebugFormat("Backend.SendSMS paramaters: message={0}, recipients=[{1}], report={2}, voice={3}, anumber={4}", message, recipients.Length, report, voice, anumber);

            Process process = null;

            try
            {
                StatusManager.ProcessShowStatus(Messages.BackendPrepareSendSMS);
                // Works on the array Helper.DuplicateRecipients returns; each of its elements gets
                // its own outbox message and backend run.
                Recipient[] rArr = Helper.DuplicateRecipients(recipients);

                List<OutboxSMSMessage> lstMessages = new List<OutboxSMSMessage>(rArr.Length);
                foreach (Recipient recipient in rArr)
                {
                    OutboxSMSMessage outboxSmsMessage = new OutboxSMSMessage();
                    outboxSmsMessage.Recipients.Add(recipient);
                    outboxSmsMessage.Text = message;

                    outboxSmsMessage.SendedDate = DateTime.Now;

                    // A fresh process per recipient. The variable keeps only the latest one, which
                    // is the process the finally block waits for or kills.
                    process = CreateBackendProcess();

                    StringBuilder arguments = new StringBuilder();
                    arguments.AppendFormat(" -a {0}", Settings.ConnectionAddress);
                    // Wraps the single recipient in an array so CreateArgumentDestination produces
                    // " -d" with just that number.
                    arguments.Append(CreateArgumentDestination(new Recipient[] { recipient }));
                    arguments.AppendFormat(" -l {0}:{1}", Settings.ConnectionUserName, Settings.ConnectionPassword);
                    if (Settings.ProxyEnabled)
                    {
                        arguments.Append(CreateArgumentProxy());
                    }
                    arguments.Append(CreateArgumentFrontendName());
                    if (report) // Pokud je u uzivatele vyplnena hodnota, kterou vyzaduje vytvoreni statusu o odeslani SMS pak
                        arguments.Append(" -D");
                    if (anumber)
                        arguments.Append(" -A");

                    if (cstoascii)
                        arguments.Append(" --cstoascii");


                    arguments.Append(" -M");

                    arguments.Append(" -u");
                    // The text is percent-escaped and quoted as the last argument, e.g. "Hi there"
                    // is passed as "Hi%20there".
                    arguments.AppendFormat(" \"{0}\"", System.Uri.EscapeDataString(message));

                    process.StartInfo.Arguments = arguments.ToString();

                    // The password is masked by replacing ":" plus the password, the same text
                    // that the -l argument contains.
                    Log.DebugFormat("Backend.SendSMS process.StartInfo.Arguments = {0}", process.StartInfo.Arguments.Replace(":" + Settings.ConnectionPassword, ":*****"));
                    if (BackendConsoleOutput != null)
                    {
                        BackendConsoleOutput(process.StartInfo.FileName + " " + process.StartInfo.Arguments.Replace(":" + Settings.ConnectionPassword, ":*****"));
                        BackendConsoleOutput("");
                    }

                    Log.Info("Starting SMSBackend process");
                    process.Start();
                    Log.Info("Started SMSBackend process");
                    String data;
                    while ((data = process.StandardOutput.ReadLine()) != null)
                    {
                        // Checked once per output line, so a cancel takes effect only when the
                        // backend next writes or closes its output.
                        if (CancelSendSMS)
                            break;

                        data = data.Trim();
                        Log.DebugFormat("Backend.SendSMS process.ReadLine = {0}", data);

                        if (BackendConsoleOutput != null)
                        {
                            BackendConsoleOutput(data);
                        }
                        if (!String.IsNullOrEmpty(data))
                        {
                            // The count after "MESSAGES:" goes to ProcessShowProgress; an empty
                            // value is ignored, and a non-numeric one throws into the outer catch.
                            if (data.StartsWith("MESSAGES:"))//"MESSAGES:"pocet dilu
                            {
                                string dataMessages = data.Substring("MESSAGES:".Length);
                                if (!String.IsNullOrEmpty(dataMessages))
                                {
                                    // zpráva "MESSAGES:" se pošle po každém sendu, nezáleží na tom zda je první
                                    StatusManager.ProcessShowProgress(Convert.ToInt32(dataMessages));
                                }
                            }
                            else if (data.StartsWith("ID:")) // neni ui vubec vyzadovano
                            {
                                //ID:id,perzservationedIds,outbox_msg_id,date_of_sending,telephone_number,text_of_sms
                                string[] ids = data.Substring("ID:".Length).Split(new char[] {','}, 6);
                                // The split yields at most six fields, so commas in the trailing
                                // text stay in the last field. Lines with fewer fields are
                                // ignored.
                                if (ids.Length == 6)
                                {
                                    StatusManager.ProcessUpdateStatus(String.Format(Messages.BackendSentMessage,ids[0]));
                                    StatusManager.ProcessIncProgress(1);
                                    // The first ID line supplies the outbox message id from field
                                    // [2]; later lines keep it.
                                    if (outboxSmsMessage.ID == 0)
                                    {
                                        outboxSmsMessage.ID = ulong.Parse(ids[2]);
                                    }

                                    Recipient rcp = outboxSmsMessage.Recipients.FindByNumber(ids[4]);
                                    if (rcp != null)
                                    {
                                        // Field [1] may hold several delivery ids separated by
                                        // '/', e.g. "11/12" creates two DeliveryInfo entries for
                                        // the recipient.
                                        string[] rids = ids[1].Split('/');
                                        foreach (string rid in rids)
                                        {
                                            DeliveryInfo di = new DeliveryInfo(rid);
                                            // With reports off, the delivery info is marked
                                            // Disabled so no report is expected for it; with
                                            // reports on it is SentOut until its report comes.
                                            if (!report)
                                                di.State = DeliveryState.Disabled;
                                            else
                                                di.State = DeliveryState.SentOut;
                                            rcp.DeliveryInfo.Add(di);
                                        }
                                    }
                                }
                            }
                            else if (data.StartsWith("INFO:")) // neni ui vubec vyzadovano
                            {
                                StatusManager.ProcessUpdateStatus(data.Substring("INFO:".Length));
                            }
                            else if (data.StartsWith("CONFIG:")) // neni ui vubec vyzadovano
                            {
                                string[] splitted = data.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string str in splitted)
                                {
                                	string key = str.Substring(0, str.IndexOf('='));
                                	string val = str.Substring(str.IndexOf('='));
                                }
                            }
                            else if (data.StartsWith("STATUS:"))
                            {
                                // Split on ':' into [0] a code, [1], [2] the outcome selector and
                                // [3] a text. A text containing a colon is cut at it, and fewer
                                // than four fields throws into the outer catch.
                                string[] status = data.Substring("STATUS:".Length).Split(':');

                                string text = String.Format(Messages.SendSMSStatus, status[0], status[1]);
                                // Code "0" replaces the status text with SendSMSStatus2 plus field
                                // [3] and sets MainForm.mazatSMSpoOdeslani to false.
                                if (status[0] == "0")
                                {
                                    text = Messages.SendSMSStatus2 + status[3];
                                    MainForm.mazatSMSpoOdeslani = false;
                                }

                                // Outcomes "0" and "1" append field [3] and hide the status.
                                // Outcome "2" nulls this recipient's message so it is not
                                // returned, and stops reading; the foreach then goes on to the
                                // next recipient.
                                if (status[2] == "0")
                                    text += status[3];
                                else if (status[2] == "1")
                                    text += status[3];
                                else if (status[2] == "2")
                                {
                                    text = Messages.SendSMSStatus2 + status[3];
                                    StatusManager.ProcessHideStatus(text);
                                    outboxSmsMessage = null;
                                    break;
                                }
                                StatusManager.ProcessHideStatus(text);
                            }
                        }
                    }
                    // A cancel returns null for the whole call, so messages already collected for
                    // earlier recipients are not returned.
                    if (CancelSendSMS)
                    {
                        Log.Info("Backend.SendSMS canceled");
                        StatusManager.ProcessHideStatus(Messages.SendSMSCancelled);
                        return null;
                    }

                    Log.Info("Backend.SendSMS finished");
                    // Null here only after outcome "2" discarded the message.
                    if (outboxSmsMessage != null)
                        lstMessages.Add(outboxSmsMessage);
                }

                return lstMessages.ToArray();
            }
            catch (Exception ex)
            {
                Log.Error("Backend.SendSMS exception", ex);

                // Any exception is logged and shown in a message box, and the call returns null.
                MessageBox.Show(ex.ToString(), Messages.SendSMSError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;


            }
            finally
            {
                if (process != null)
                {
                    // A backend still running when reading stops (cancel, severity 2 or an
                    // exception) is killed so it does not outlive the send, and before its error
                    // output is read, which would wait for it; one that has closed its output gets
                    // a moment to exit, so Kill does not meet an ended process.
                    if (!process.WaitForExit(1000))
                        process.Kill();

                    // Checked after the process has exited or been killed; any error output is
                    // logged and shown to the user.
                    if (!process.StandardError.EndOfStream)
                    {
                        string errorDesc = process.StandardError.ReadToEnd();
                        Log.WarnFormat("SMSBackend.StandardError: {0}", errorDesc);
                        MessageBox.Show(errorDesc, Messages.SendSMSError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Begin async sending of CSV file.
        /// </summary>
        /// <param name="filename">Name of CSV file</param>
        /// <param name="random">If true, application gives each message an ID that will be forwarded with the message delivery report.</param>
        /// <param name="report">If true, application requests for delivery reports for each recipient.</param>
        /// <param name="voice">If true, an automated 4-second voice call is initiated rather than sending an SMS message. The use of this parameter has extra costs.</param>
        /// <param name="anumber">If true, recipient gets sender information with each message.</param>
        internal static void SendCSVBegin(string filename, bool random, bool report, bool voice, bool anumber, bool cstoascii)
        {
            // Packs the options into a dictionary and starts SendCSV on a below-normal-priority
            // thread. It returns at once, and the result arrives through SendCSVCompleted.
            System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;
            // Only one CSV send at a time: while the previous worker is alive, the user gets a
            // message and nothing starts.
            if (_sendCSVThread != null && _sendCSVThread.IsAlive)
            {
                MessageBox.Show(Messages.SendCSVRunning);
                return;
            }
            // Cleared before the thread starts, so a cancel of an earlier send does not stop this
            // one at its first line.
            CancelSendCSV = false;

            // The keys must match the ones SendCSV reads back; a missing key makes SendCSV throw,
            // which its catch reports as a failed send.
            Dictionary<string, object> pars = new Dictionary<string, object>();
            pars.Add("filename", filename);
            pars.Add("random", random);
            pars.Add("report", report);
            pars.Add("voice", voice);
            pars.Add("anumber", anumber);
            pars.Add("cstoascii", cstoascii);

            _sendCSVThread = new Thread(new ParameterizedThreadStart(SendCSV));
            _sendCSVThread.Priority = ThreadPriority.BelowNormal;
            _sendCSVThread.Start(pars);
        }

        /// <summary>
        /// Does send CSV file to AWEG server.
        /// </summary>
        /// <param name="obj">Parameters of this method</param>
        private static void SendCSV(object obj)
        {
            // Reads the CSV file into a list of pending lines and has one backend process send the
            // file. For each confirmed number it records a recipient, drops one pending line and
            // reports progress and a time estimate. On an error stop it writes the unsent lines to
            // a new file; the result, or null, goes to SendCSVCompleted.
            System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

            Process process = null;
            try
            {
                // Start time for the estimate inside the read loop.
                DateTime start = DateTime.Now;

                Dictionary<string, object> args = (Dictionary<string, object>)obj;
                string filename = args["filename"].ToString();
                bool random = (bool)args["random"];
                bool report = (bool)args["report"];
                bool voice = (bool)args["voice"];
                bool anumber = (bool)args["anumber"];
                bool cstoascii = (bool)args["cstoascii"];

                // Total number of lines in the file, kept for the "sent x of y" text built on an
                // error stop.
                int rel_pocet = 0;

                StatusManager.ProcessShowStatus(Messages.SendCSVLoadingFile);

                OutboxCSVMessage outboxCsvMessage = new OutboxCSVMessage();
                outboxCsvMessage.LoadOrCreateRecipients();
                outboxCsvMessage.FileName = filename;
                outboxCsvMessage.SendedDate = DateTime.Now;
                List<string> ptps = new List<string>();
                // Only UTF-8 or the system default encoding is accepted. Otherwise the user is
                // told and the method returns without raising SendCSVCompleted.
                Encoding fileEncoding = Helper.GetFileEncoding(filename);
                if (fileEncoding != Encoding.UTF8 && fileEncoding != Encoding.Default)
                {
                    MessageBox.Show(Messages.AllowedEncoding, Encoding.Default.WebName);
                    return;
                }
                Stream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(stream, fileEncoding);
                string radek = "";

                // Every line is kept as pending; each confirmed ID line removes one, so the lines
                // left are the ones not yet confirmed.
                while ((radek = sr.ReadLine()) != null) // nacteni radku v csv do seznamu
                {
                    ptps.Add(radek);
                }
                rel_pocet = ptps.Count;
                sr.Close();
                stream.Close();


                // Follows the report option; without delivery reports the message is marked as
                // having delivery disabled.
                outboxCsvMessage.IsDeliveryDisabled = !report;

                TextReader tr = null;

                Encoding enc = Encoding.Default;
                try
                {
                    // Reopens the file only to confirm it can be read, then closes it at once. An
                    // IOException shows an error and returns without raising SendCSVCompleted.
                    try
                    {
                        enc = Helper.GetFileEncoding(filename);

                        tr = new StreamReader(File.OpenRead(filename), enc);


                    }
                    catch (IOException ex)
                    {
                        StatusManager.ProcessHideStatus(String.Format(Messages.SendCSVErrorStatus, ex.Message));
                        MessageBox.Show(String.Format(Messages.SendCSVError_Text, ex.Message),
                            Messages.SendCSVError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                finally
                {
                    if (tr != null)
                        tr.Close();
                }
                process = CreateBackendProcess();

                StringBuilder arguments = new StringBuilder();
                arguments.AppendFormat(" -a {0}", Settings.ConnectionAddress);
                arguments.AppendFormat(" -l {0}:{1}", Settings.ConnectionUserName, Settings.ConnectionPassword);
                if (Settings.ProxyEnabled)
                {
                    arguments.Append(CreateArgumentProxy());
                }

                arguments.Append(CreateArgumentFrontendName());
                if (report) // Pokud je u uzivatele vyplnena hodnota, kterou vyzaduje vytvoreni statusu o odeslani SMS pak
                    arguments.Append(" -D");
                if (anumber)
                    arguments.Append(" -A");
                if (cstoascii)
                    arguments.Append(" --cstoascii");
                // The file name is passed quoted; the backend reads the file itself rather than
                // receiving its lines from here.
                arguments.AppendFormat(" -f \"{0}\"", filename);
                                
                arguments.Append(" -M");

                process.StartInfo.Arguments = arguments.ToString();

                if (BackendConsoleOutput != null)
                {
                    BackendConsoleOutput(process.StartInfo.FileName + " " + process.StartInfo.Arguments.Replace(":" + Settings.ConnectionPassword, ":*****"));
                    BackendConsoleOutput("");
                }

                process.Start();

                string data = null;
                // Counts ID lines since the last PARTS line, which resets it to 0. At the end it
                // becomes SendedCount.
                int dil = 0; // per message
                // Counts recipients recorded from ID lines; it is the divisor in the time
                // estimate, which only runs once it is above zero.
                int i = 0; // per telephone number
                // Set to 0 here, to 4 on an INFO: line or a STATUS: code "0", and back to 0 when
                // the status text contains "OK".
                MainForm.zbyvaPoslatSMS = 0;

                while ((data = process.StandardOutput.ReadLine()) != null)
                {
                    if (CancelSendCSV)
                        break;

                    // Estimate: average time per confirmed number times the numbers still
                    // outstanding (the lines left in ptps), e.g. 10 s elapsed with i = 5 and 3
                    // lines left gives 2 s each and 6 s left.
                    if (dil > 0 && i > 0 && SendCSVEstimationOfTime != null)
                    {
                        TimeSpan now = DateTime.Now - start;
                        long ticks = now.Ticks / i;
                        TimeSpan left = new TimeSpan(ticks * ptps.Count);
                        SendCSVEstimationOfTime(now, left);
                    }

                    data = data.Trim();

                    if (BackendConsoleOutput != null)
                    {
                        BackendConsoleOutput(data);
                    }
                    if (!String.IsNullOrEmpty(data))
                    {
                        // The part count after "PARTS:" goes to ProcessShowProgress, and the ID
                        // counter restarts from 0.
                        if (data.StartsWith("PARTS:"))//"PARTS:"pocet dilu
                        {
                            string dataParts = data.Substring("PARTS:".Length);
                            if (!String.IsNullOrEmpty(dataParts))
                            {
                                dil = Convert.ToInt32(dataParts);
                                StatusManager.ProcessShowProgress(dil);
                                dil = 0;
                            }
                        }
                        else if (data.StartsWith("ID:")) // neni ui vubec vyzadovano
                        {
                            // ID:id,perzservationedIds,msg_id,date,MSISDNNumber,text
                            string dataIds = data.Substring("ID:".Length);
                            dil++;
                            // Same six-field layout as in SendSMS: [0] id, [1] delivery id, [2]
                            // message id, [3] date, [4] number, [5] escaped text.
                            string[] ids = dataIds.Split(new char[] {','}, 6);
                            if (ids.Length == 6)
                            {
                                try
                                {
                                    // The text is URL-decoded as UTF-8. If the result contains
                                    // U+FFFD (65533, the replacement character), it is decoded
                                    // again as Windows-1250, and if that still has one, as code
                                    // page 852.
                                    string txtCS = HttpUtility.UrlDecode(ids[5].Trim(), Encoding.UTF8);
                                    if (txtCS.Contains(Convert.ToChar(65533).ToString()))
                                    {
                                        txtCS = HttpUtility.UrlDecode(ids[5].Trim(), Encoding.GetEncoding(1250));
                                    }
                                    if (txtCS.Contains(Convert.ToChar(65533).ToString()))
                                    {
                                        txtCS = HttpUtility.UrlDecode(ids[5].Trim(), Encoding.GetEncoding(852));
                                    }

                                    // The number from field [4] and the decoded text become a new
                                    // recipient of the CSV message. Its state depends on whether
                                    // delivery reports were requested.
                                    RecipientCSV newrecipient = outboxCsvMessage.Recipients.Add(ids[4].Trim(), txtCS);
                                    if (report)
                                    {
                                        newrecipient.State = DeliveryState.SentOut;
                                    }
                                    else
                                    {
                                        newrecipient.State = DeliveryState.Disabled;
                                    }

                                    StatusManager.ProcessUpdateStatus(String.Format(Messages.SendedMessage, ids[0], dil));
                                    // Drops the first pending line for each confirmed number,
                                    // whichever number it was, so the pending count shrinks in
                                    // step with confirmations.
                                    ptps.RemoveAt(0);
                                    StatusManager.ProcessIncProgress(1);
                                    if (outboxCsvMessage.ID == 0)
                                    {
                                        // The first ID line supplies the CSV message's id; later
                                        // lines keep it.
                                        outboxCsvMessage.ID = ulong.Parse(ids[2]);
                                    }
                                    if (newrecipient != null)
                                    {
                                        newrecipient.ID = ids[1];
                                        newrecipient.Date = Helper.ToDateTime(ids[3]);
                                        i++; // delivery info was correct
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        else if (data.StartsWith("INFO:")) // neni ui vubec vyzadovano
                        {
                            StatusManager.ProcessUpdateStatus(data.Substring("INFO:".Length));
                            MainForm.zbyvaPoslatSMS = 4;
                        }
                        else if (data.StartsWith("CONFIG:")) // neni ui vubec vyzadovano
                        {
                            string[] splitted = data.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string str in splitted)
                            {
                            	string key = str.Substring(0, str.IndexOf('='));
                            	string val = str.Substring(str.IndexOf('='));
                            }
                        }
                        else if (data.StartsWith("STATUS:"))
                        {
                            // Same four-field layout as in SendSMS: [0] a code, [2] the outcome
                            // selector, [3] the text.
                            string[] status = data.Substring("STATUS:".Length).Split(':');

                            string text = String.Format(Messages.SendSMSStatus, status[0], status[1]);
                            if (status[0] == "0")
                            {
                                MainForm.zbyvaPoslatSMS = 4;
                            }
                            if (status[3].Contains("OK"))
                            {
                                MainForm.zbyvaPoslatSMS = 0;
                            }
                            if (status[2] == "0")
                                text += status[3];
                            else if (status[2] == "1")
                                text += status[3];
                            else if (status[2] == "2")
                            {
                                // Outcome "2" stops the send. The options and the reason are
                                // stored in MainForm.er for a later resend, the unsent lines are
                                // written to a new file, and the partial message is reported.
                                MainForm.er.anumber = anumber;
                                MainForm.er.filename = filename;
                                MainForm.er.random = random;
                                MainForm.er.report = report;
                                MainForm.er.voice = voice;
                                // Confirmed out of total, e.g. 10 lines with 3 still pending gives
                                // "7 z 10".
                                MainForm.er.odeslanoZ = (rel_pocet - ptps.Count) + " z " + rel_pocet;
                                MainForm.er.zbyvaji = ptps.Count;
                                MainForm.chyba_odesilani = true;
                                MainForm.er.duvod = status[3];
                                // The new name drops the last four characters (the ".csv"
                                // extension) and appends Common.Filesufix, the pending count and
                                // ".csv". For example, "list.csv" with 3 pending becomes "list" +
                                // suffix + "3.csv".
                                MainForm.jmenoFilu = filename.Remove((filename.Length - 4)) + Common.Filesufix + ptps.Count + ".csv";
                                Encoding sourceEncoding = Helper.GetFileEncoding(filename);
                                // The same encoding check as at the start. On failure it returns
                                // without writing the pending file or raising SendCSVCompleted.
                                if (sourceEncoding != Encoding.UTF8 && sourceEncoding != Encoding.Default)
                                {
                                    MessageBox.Show(Messages.AllowedEncoding, Encoding.Default.WebName);
                                    return;
                                }
                                Stream pendingStream =
                                    new FileStream(
                                        filename.Remove((filename.Length - 4)) + Common.Filesufix + ptps.Count +
                                        ".csv",
                                        FileMode.Create, FileAccess.ReadWrite);

                                StreamWriter sw = new StreamWriter(pendingStream, sourceEncoding);

                                foreach (string pendingLine in ptps)
                                {
                                    sw.WriteLine(pendingLine);
                                }
                                sw.Close();
                                pendingStream.Close();
                                // Handlers receive the partial message here. It is then nulled, so
                                // after the loop SendCSVCompleted is raised again, with null.
                                SendCSVCompleted(outboxCsvMessage);
                                text = Messages.SendingErrorsMessage + status[3];
                                StatusManager.ProcessHideStatus(text);
                                outboxCsvMessage = null;
                                break;
                            }
                            StatusManager.ProcessHideStatus(text);
                        }
                    }
                }

                // A cancel hides the status with the cancelled text and reports null to handlers.
                if (CancelSendCSV)
                {
                    StatusManager.ProcessHideStatus(Messages.SendingCanceledMessage);
                    if (SendCSVCompleted != null)
                    {
                        SendCSVCompleted(null);
                    }
                    return;
                }

                if (outboxCsvMessage != null)
                {
                    // ID lines counted since the last PARTS line become the sent count before
                    // delivery is updated.
                    outboxCsvMessage.SendedCount = dil;

                    outboxCsvMessage.UpdateDelivery();
                }

                if (SendCSVCompleted != null)
                {
                    SendCSVCompleted(outboxCsvMessage);
                }

            }
            catch (Exception ex)
            {
                // Any other failure (the file cannot be read, a line cannot be parsed) ends the
                // send: the status shows why and, as on cancel, handlers receive null.
                StatusManager.ProcessHideStatus(String.Format(Messages.SendCSVErrorStatus, ex.Message));
                if (SendCSVCompleted != null)
                {
                    SendCSVCompleted(null);
                }
            }
            finally
            {
                if (process != null)
                {
                    // A backend still running when reading stops (cancelled at once, else after a
                    // moment: an error stop or a failure) may be blocked writing output nobody
                    // reads, so its error output would never end: it is stopped first.
                    if ((CancelSendCSV || !process.WaitForExit(1000)) && !process.HasExited)
                        process.Kill();
                    if (!process.StandardError.EndOfStream)
                    {
                        string errorDesc = process.StandardError.ReadToEnd();
                        MessageBox.Show(Messages.SMSBackendErrorMessage.ToString().Replace("\\n", Environment.NewLine) + errorDesc);
                    }

                    // Final wait after the error output has been read; a backend still running
                    // after one second is killed.
                    if (!process.WaitForExit(1000))
                        process.Kill();
                }
            }
        }

        /// <summary>
        /// Send service SMS messages to AWEG server running in LIVE MODE.
        /// </summary>
        /// <param name="message">Text of message</param>
        internal static void SendServiceMessage(string message)
        {
            // Sends the given text to the fixed destination service007 and discards all output.
            // Any exception shows a warning box. The frontend name argument is appended both
            // before and after the credentials.
            System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

            Process process = null;

            try
            {
                process = CreateBackendProcess();

                StringBuilder arguments = new StringBuilder();
                arguments.AppendFormat(" -a {0}", Settings.ConnectionAddress);
                arguments.Append(CreateArgumentFrontendName());
                arguments.AppendFormat(" -l {0}:{1}", Settings.ConnectionUserName, Settings.ConnectionPassword);
                if (Settings.ProxyEnabled)
                {
                    arguments.Append(CreateArgumentProxy());
                }
                arguments.Append(CreateArgumentFrontendName());
                arguments.Append(" -d service007");
                arguments.Append(" -u");
                arguments.AppendFormat(" \"{0}\"", System.Uri.EscapeDataString(message));
                process.StartInfo.Arguments = arguments.ToString();

                process.Start();

                // Reads until the backend closes its output, so it runs to completion without
                // blocking on a full pipe.
                while (process.StandardOutput.ReadLine() != null)
                {
                }

            }
            catch
            {
                MessageBox.Show(Messages.Message1, Messages.Message2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Gets config data from backend.
        /// </summary>
        /// <returns>Config data.</returns>
        internal static string GetConfigData()
        {
            // Runs the backend against service007 with the word VOID and waits for it to exit. It
            // returns the fourth line of its output after skipping three, or null if the output
            // has fewer lines.
            System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

            Process process = CreateBackendProcess();

            StringBuilder arguments = new StringBuilder();
            arguments.AppendFormat(" -a {0}", Settings.ConnectionAddress);
            arguments.AppendFormat(" -l {0}:{1}", Settings.ConnectionUserName, Settings.ConnectionPassword);
            arguments.Append(CreateArgumentFrontendName());
            arguments.Append(" -d service007");
            arguments.Append(" VOID");
            if (Settings.ProxyEnabled)
            {
                arguments.Append(CreateArgumentProxy());
            }

            process.StartInfo.Arguments = arguments.ToString();

            process.Start();
            // Output is read only after the process has exited, from what the redirected stream
            // still holds.
            process.WaitForExit();

            process.StandardOutput.ReadLine();
            process.StandardOutput.ReadLine();
            process.StandardOutput.ReadLine();
            string config = process.StandardOutput.ReadLine();
            process.Dispose();
            return config;
        }

        /// <summary>
        /// Gets SMSBackend version.
        /// </summary>
        /// <returns>SMSBackend version.</returns>
        internal static string GetBackendVersion()
        {
            // Runs the backend with only "-v" and returns everything it wrote to standard output
            // after it exits.
            Process process = CreateBackendProcess();
            process.StartInfo.Arguments = "-v";

            process.Start();
            process.WaitForExit();

            string version = process.StandardOutput.ReadToEnd();
            process.Dispose();
            return version;
        }

        #endregion
    }
}
