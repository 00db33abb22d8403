using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// One sent row of a CSV file: number, text, send date and delivery state.
    /// </summary>
    internal class RecipientCSV
    {
        /// <summary>
        /// Delivery id the backend gave the row; REPORT lines name it.
        /// </summary>
        public string ID { get; set; }
        public string Number { get; set; }
        public string Text { get; set; }
        public DeliveryState State { get; set; }
        public DateTime Date { get; set; }
        public DateTime DeliveredDate { get; set; }

        /// <summary>
        /// Takes a delivery report; date is in the backend's form, e.g. "27/10/2006 08:45:02".
        /// </summary>
        public void AddDeliveryInfo(string id, DeliveryState state, string date)
        {
            ID = id;
            State = state;
            DeliveredDate = Helper.ToDateTime(date);
        }
    }

    internal class RecipientCSVCollection : List<RecipientCSV>
    {
        public RecipientCSV Add(string number, string text)
        {
            RecipientCSV recipient = new RecipientCSV();
            recipient.Number = number;
            recipient.Text = text;
            Add(recipient);
            return recipient;
        }
    }

    /// <summary>
    /// Outbox entry of one sent CSV file. The outbox file keeps only the message itself; its
    /// recipients live in a file of their own, named by the message ID, read when first needed.
    /// </summary>
    internal class OutboxCSVMessage : IOutboxMessage
    {
        private RecipientCSVCollection _recipients;
        // -1 until the summary has been counted from the recipients.
        private int _deliveredCount = -1;
        private DateTime _deliveredDate;

        public UInt64 ID { get; set; }
        public string FileName { get; set; }
        public DateTime SendedDate { get; set; }
        public bool IsDeliveryDisabled { get; set; }
        public Int32 SendedCount { get; set; }

        public RecipientCSVCollection Recipients
        {
            get
            {
                LoadOrCreateRecipients();
                return _recipients;
            }
        }

        private string RecipientsFileName
        {
            get { return Path.Combine(Helper.ApplicationDataFolder, "OutboxCSV" + ID + ".txt"); }
        }

        /// <summary>
        /// Reads the recipients file once; a message without ID (a new one) or without a file
        /// starts with an empty collection.
        /// </summary>
        public void LoadOrCreateRecipients()
        {
            if (_recipients != null)
                return;
            RecipientCSVCollection recipients = new RecipientCSVCollection();
            if (ID != 0 && File.Exists(RecipientsFileName))
            {
                // id;number;state;date;delivered date;escaped text
                foreach (string line in File.ReadAllLines(RecipientsFileName, Encoding.UTF8))
                {
                    string[] f = line.Split(new char[] { ';' }, 6);
                    if (f.Length != 6)
                        continue;
                    RecipientCSV recipient = recipients.Add(f[1], Uri.UnescapeDataString(f[5]));
                    recipient.ID = f[0];
                    recipient.State = (DeliveryState)Enum.Parse(typeof(DeliveryState), f[2]);
                    recipient.Date = Helper.ToDateTime(f[3]);
                    recipient.DeliveredDate = Helper.ToDateTime(f[4]);
                }
            }
            _recipients = recipients;
        }

        /// <summary>
        /// Counts the delivered recipients and the last delivery date again and saves the
        /// recipients file. Returns whether the count or the date changed.
        /// </summary>
        public bool UpdateDelivery()
        {
            bool changed = Summarize();
            if (ID != 0)
            {
                StringBuilder text = new StringBuilder();
                foreach (RecipientCSV r in Recipients.ToArray())
                {
                    text.AppendFormat("{0};{1};{2};{3};{4};{5}\n", r.ID, r.Number, r.State, r.Date.ToString(Helper.BackendDateFormat, System.Globalization.CultureInfo.InvariantCulture),
                        r.DeliveredDate.ToString(Helper.BackendDateFormat, System.Globalization.CultureInfo.InvariantCulture), Uri.EscapeDataString(r.Text ?? ""));
                }
                Directory.CreateDirectory(Helper.ApplicationDataFolder);
                File.WriteAllText(RecipientsFileName, text.ToString(), Encoding.UTF8);
            }
            return changed;
        }

        private bool Summarize()
        {
            int count = 0;
            DateTime last = DateTime.MinValue;
            foreach (RecipientCSV r in Recipients.ToArray())
            {
                if (r.State != DeliveryState.Delivered)
                    continue;
                count++;
                if (r.DeliveredDate > last)
                    last = r.DeliveredDate;
            }
            bool changed = count != _deliveredCount || last != _deliveredDate;
            _deliveredCount = count;
            _deliveredDate = last;
            return changed;
        }

        public RecipientCSV GetRecipientByDeliveryID(string id)
        {
            return Recipients.Find(delegate(RecipientCSV r) { return r.ID == id; });
        }

        public String RecipientText
        {
            get { return Path.GetFileName(FileName); }
        }

        /// <summary>
        /// The text of the first row stands for the file's texts.
        /// </summary>
        public String Text
        {
            get { return Recipients.Count > 0 ? Recipients[0].Text : ""; }
        }

        public String SendedDateText
        {
            get { return SendedDate.ToString(Helper.ShownDateFormat); }
        }

        public String DeliveredDateText
        {
            get { return DeliveredCount > 0 ? _deliveredDate.ToString(Helper.ShownDateFormat) : ""; }
        }

        public Int32 DeliveredCount
        {
            get
            {
                if (_deliveredCount < 0)
                    Summarize();
                return _deliveredCount;
            }
        }

        public String Type
        {
            get { return "CSV"; }
        }
    }
}
