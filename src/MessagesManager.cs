/*
 * Holds the outbox in memory in a locked list and keeps it in Outbox.xml. Loading and saving run
 * on thread-pool threads through delegate BeginInvoke; their end callbacks raise
 * OutboxMessagesChanged, set the thread's cultures to the app culture and post a status line. A
 * load merges the stored messages in front of those already in memory. A save first runs a pending
 * load, so stored messages are kept even without an earlier load; both hold oFileAccessLock. The
 * save writes a temporary file and then moves it over the real one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using log4net;
using Calmera.Aweg.Client.Localization;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// The outbox: messages by position and by their gateway id. Every Add raises
    /// MessagesManager.OutboxMessagesChanged; a Remove does not, so a handler may remove while it
    /// walks the outbox view, which is refreshed when the save ends. Access is locked, since the
    /// backend's reader thread saves the outbox while the form changes it.
    /// </summary>
    internal class OutboxMessageCollection
    {
        /// <summary>
        /// Every member locks this list, so each call is atomic; ToArray hands out a snapshot that
        /// can be walked without holding the lock.
        /// </summary>
        private List<IOutboxMessage> _list = new List<IOutboxMessage>();

        /// <summary>
        /// The message with the given id, else null.
        /// </summary>
        public IOutboxMessage this[ulong id]
        {
            // Linear search; when ids repeat, the first match wins.
            get { lock (_list) { return _list.Find(delegate(IOutboxMessage m) { return m.ID == id; }); } }
        }

        public IOutboxMessage this[int index]
        {
            get { lock (_list) { return _list[index]; } }
        }

        public int Count
        {
            get { lock (_list) { return _list.Count; } }
        }

        public void Add(IOutboxMessage message)
        {
            lock (_list) { _list.Add(message); }
            // The event is raised after the lock is released, so handlers run without holding it.
            MessagesManager.OutboxMessagesChangedEvent();
        }

        public void Remove(IOutboxMessage message)
        {
            lock (_list) { _list.Remove(message); }
        }

        internal IOutboxMessage[] ToArray()
        {
            lock (_list) { return _list.ToArray(); }
        }

        /// <summary>
        /// Puts the stored messages before those in memory; a message in memory wins over a
        /// stored one with its id.
        /// </summary>
        internal void Merge(IOutboxMessage[] stored)
        {
            lock (_list)
            {
                List<IOutboxMessage> merged = new List<IOutboxMessage>();
                foreach (IOutboxMessage s in stored)
                {
                    // Example: stored ids 1, 2, 3 and ids 3, 4 in memory give 1, 2, 3, 4, where 3
                    // is the copy from memory.
                    if (!_list.Exists(delegate(IOutboxMessage m) { return m.ID == s.ID; }))
                        merged.Add(s);
                }
                merged.AddRange(_list);
                // The list is refilled in place rather than replaced, so the object every member
                // locks on stays the same.
                _list.Clear();
                _list.AddRange(merged);
            }
        }
    }

    /// <summary>
    /// Keeps the outbox in Outbox.xml in the application data folder.
    /// </summary>
    internal static class MessagesManager
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(MessagesManager));

        internal delegate void OutboxMessagesChangedHandler();
        internal static event OutboxMessagesChangedHandler OutboxMessagesChanged;

        private delegate void FileOperationHandler();
        /// <summary>
        /// Kept in fields so each end callback calls EndInvoke on the same delegate instance that
        /// began the call.
        /// </summary>
        private static FileOperationHandler _load = new FileOperationHandler(messagesOutboxLoad);
        private static FileOperationHandler _save = new FileOperationHandler(messagesOutboxSave);

        /// <summary>
        /// Serialises file access; _loaded tells whether the stored outbox was read, because a
        /// save before that would overwrite the file with the messages in memory only.
        /// </summary>
        private static object oFileAccessLock = new object();
        /// <summary>
        /// Set after the first load, even when the file was missing or unreadable.
        /// </summary>
        private static bool _loaded = false;

        internal static OutboxMessageCollection OutboxMessages = new OutboxMessageCollection();

        /// <summary>
        /// Date of the last delivery report received.
        /// </summary>
        internal static DateTime LastDeliveryCheck;

        /// <summary>
        /// Built anew on each read from Helper.ApplicationDataFolder.
        /// </summary>
        internal static string OutboxFileName
        {
            get { return Path.Combine(Helper.ApplicationDataFolder, "Outbox.xml"); }
        }

        internal static void OutboxMessagesChangedEvent()
        {
            // Handlers run on the calling thread, which after a load or save is a thread-pool
            // thread.
            if (OutboxMessagesChanged != null)
                OutboxMessagesChanged();
        }

        internal static void MessagesOutboxLoadBegin()
        {
            // Returns at once; the load runs on a thread-pool thread and MessagesOutboxLoadEnd is
            // called when it finishes.
            _load.BeginInvoke(new AsyncCallback(MessagesOutboxLoadEnd), _load);
        }

        private static void MessagesOutboxLoadEnd(IAsyncResult result)
        {
            // EndInvoke rethrows any exception of the load; the cultures are set on this callback
            // thread before the status text is read from Messages.
            _load.EndInvoke(result);
            OutboxMessagesChangedEvent();
            Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;
            StatusManager.AddStatusText(Messages.SendedMessageLoaded);
        }

        internal static void MessagesOutboxSaveBegin()
        {
            _save.BeginInvoke(new AsyncCallback(MessagesOutboxSaveEnd), _save);
        }

        private static void MessagesOutboxSaveEnd(IAsyncResult result)
        {
            // Write errors are caught and logged inside messagesOutboxSave, so EndInvoke returns
            // normally and the steps below run.
            _save.EndInvoke(result);
            OutboxMessagesChangedEvent();
            Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;
            StatusManager.AddStatusText(Messages.SendedMessageSaved);
        }

        /// <summary>
        /// Reads the stored outbox into OutboxMessages, keeping messages added meanwhile.
        /// </summary>
        private static void messagesOutboxLoad()
        {
            // Under the file lock a save can't write while the stored messages are being read.
            lock (oFileAccessLock)
            {
                OutboxMessages.Merge(ReadFile());
                _loaded = true;
            }
        }

        /// <summary>
        /// Writes the outbox to its file at once.
        /// </summary>
        internal static void messagesOutboxSave()
        {
            // Can also be called directly for a synchronous save; the lock is re-entrant, so the
            // nested load on the same thread does not block.
            lock (oFileAccessLock)
            {
                try
                {
                    if (!_loaded)
                        messagesOutboxLoad();
                    Directory.CreateDirectory(Helper.ApplicationDataFolder);
                    // Written to a .tmp file first; the old file is replaced only after the new
                    // one is closed, so a failure while writing leaves the previous Outbox.xml in
                    // place.
                    string temp = OutboxFileName + ".tmp";
                    XmlTextWriter writer = new XmlTextWriter(temp, Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Outbox");
                    writer.WriteAttributeString("lastDeliveryCheck", XmlDate(LastDeliveryCheck));
                    // A snapshot, so the outbox can change while the file is written.
                    foreach (IOutboxMessage message in OutboxMessages.ToArray())
                    {
                        // Messages of any other type are not written.
                        if (message is OutboxSMSMessage)
                            WriteSMS(writer, (OutboxSMSMessage)message);
                        else if (message is OutboxCSVMessage)
                            WriteCSV(writer, (OutboxCSVMessage)message);
                    }
                    writer.WriteEndElement();
                    writer.Close();
                    // File.Move fails when the target exists, so the old file is deleted first.
                    if (File.Exists(OutboxFileName))
                        File.Delete(OutboxFileName);
                    File.Move(temp, OutboxFileName);
                }
                catch (Exception ex)
                {
                    Log.Error("Outbox save failed", ex);
                }
            }
        }

        private static void WriteSMS(XmlTextWriter writer, OutboxSMSMessage sms)
        {
            writer.WriteStartElement("SMS");
            // The id is written as a decimal number and dates in round-trip XML form, which is
            // what ReadFile parses back.
            writer.WriteAttributeString("id", sms.ID.ToString());
            writer.WriteAttributeString("sended", XmlDate(sms.SendedDate));
            writer.WriteElementString("Text", sms.Text);
            foreach (Recipient recipient in sms.Recipients)
            {
                writer.WriteStartElement("Recipient");
                // displayName is left out when empty; ReadFile then uses the number-only Recipient
                // constructor.
                if (!String.IsNullOrEmpty(recipient.DisplayName))
                    writer.WriteAttributeString("displayName", recipient.DisplayName);
                writer.WriteAttributeString("number", recipient.Number);
                // Each delivery report keeps its id, its state by enum name and its date.
                foreach (DeliveryInfo di in recipient.DeliveryInfo)
                {
                    writer.WriteStartElement("Delivery");
                    writer.WriteAttributeString("id", di.ID);
                    writer.WriteAttributeString("state", di.State.ToString());
                    writer.WriteAttributeString("date", XmlDate(di.Date));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// The CSV recipients are kept by OutboxCSVMessage in a file of their own.
        /// </summary>
        private static void WriteCSV(XmlTextWriter writer, OutboxCSVMessage csv)
        {
            writer.WriteStartElement("CSV");
            writer.WriteAttributeString("id", csv.ID.ToString());
            writer.WriteAttributeString("sended", XmlDate(csv.SendedDate));
            // bool.ToString gives True or False, which Convert.ToBoolean reads back.
            writer.WriteAttributeString("deliveryDisabled", csv.IsDeliveryDisabled.ToString());
            writer.WriteAttributeString("sendedCount", csv.SendedCount.ToString());
            writer.WriteElementString("FileName", csv.FileName);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The stored messages; a missing or unreadable file gives none (logged).
        /// </summary>
        private static IOutboxMessage[] ReadFile()
        {
            List<IOutboxMessage> messages = new List<IOutboxMessage>();
            // A missing file is not an error: there are no messages and LastDeliveryCheck stays as
            // it was.
            if (!File.Exists(OutboxFileName))
                return messages.ToArray();
            try
            {
                XmlDocument doc = new XmlDocument();
                // Without a resolver no external DTD or entity that the file refers to is fetched.
                doc.XmlResolver = null;
                doc.Load(OutboxFileName);
                // A missing attribute gives an empty string, which ReadDate turns into
                // DateTime.MinValue.
                LastDeliveryCheck = ReadDate(doc.DocumentElement.GetAttribute("lastDeliveryCheck"));
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    XmlElement e = node as XmlElement;
                    // Comments, whitespace and text nodes between the messages are skipped.
                    if (e == null)
                        continue;
                    if (e.Name == "SMS")
                    {
                        OutboxSMSMessage sms = new OutboxSMSMessage();
                        sms.ID = UInt64.Parse(e.GetAttribute("id"));
                        sms.SendedDate = ReadDate(e.GetAttribute("sended"));
                        // e["Text"] is the first child element named Text.
                        sms.Text = e["Text"].InnerText;
                        // GetElementsByTagName searches all descendants, not only direct children.
                        foreach (XmlElement r in e.GetElementsByTagName("Recipient"))
                        {
                            Recipient recipient = r.HasAttribute("displayName") ? new Recipient(r.GetAttribute("displayName"), r.GetAttribute("number")) : new Recipient(r.GetAttribute("number"));
                            foreach (XmlElement d in r.GetElementsByTagName("Delivery"))
                            {
                                // The state is parsed from the enum name WriteSMS stored; an
                                // unknown name throws.
                                DeliveryInfo di = new DeliveryInfo(d.GetAttribute("id"), (DeliveryState)Enum.Parse(typeof(DeliveryState), d.GetAttribute("state")));
                                di.Date = ReadDate(d.GetAttribute("date"));
                                recipient.DeliveryInfo.Add(di);
                            }
                            sms.Recipients.Add(recipient);
                        }
                        messages.Add(sms);
                    }
                    else if (e.Name == "CSV")
                    {
                        OutboxCSVMessage csv = new OutboxCSVMessage();
                        csv.ID = UInt64.Parse(e.GetAttribute("id"));
                        csv.SendedDate = ReadDate(e.GetAttribute("sended"));
                        csv.IsDeliveryDisabled = Convert.ToBoolean(e.GetAttribute("deliveryDisabled"));
                        csv.SendedCount = Convert.ToInt32(e.GetAttribute("sendedCount"));
                        csv.FileName = e["FileName"].InnerText;
                        messages.Add(csv);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse error stops reading at that element; the messages read before it are
                // still returned.
                Log.Error("Outbox load failed", ex);
            }
            return messages.ToArray();
        }

        private static string XmlDate(DateTime date)
        {
            // RoundtripKind keeps the DateTimeKind, so a UTC date stays UTC and a local one keeps
            // its offset.
            return XmlConvert.ToString(date, XmlDateTimeSerializationMode.RoundtripKind);
        }

        private static DateTime ReadDate(string text)
        {
            // Empty or missing text reads as DateTime.MinValue, the value the detail form shows as
            // no date.
            return String.IsNullOrEmpty(text) ? DateTime.MinValue : XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
        }
    }
}
