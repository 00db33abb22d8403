using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    // SKELETON: compile-only; filled by the CSV work (issue 7).
    internal class RecipientCSV
    {
        public string ID { get; set; }
        public string Number { get; set; }
        public string Text { get; set; }
        public DeliveryState State { get; set; }
        public DateTime Date { get; set; }
        public DateTime DeliveredDate { get; set; }
        public void AddDeliveryInfo(string id, DeliveryState state, string date) { }
    }

    internal class RecipientCSVCollection : List<RecipientCSV>
    {
        public RecipientCSV Add(string number, string text) { RecipientCSV r = new RecipientCSV(); r.Number = number; r.Text = text; Add(r); return r; }
    }

    internal class OutboxCSVMessage : IOutboxMessage
    {
        public UInt64 ID { get; set; }
        public string FileName { get; set; }
        public DateTime SendedDate { get; set; }
        public bool IsDeliveryDisabled { get; set; }
        public Int32 SendedCount { get; set; }
        public RecipientCSVCollection Recipients { get; private set; }
        public void LoadOrCreateRecipients() { if (Recipients == null) Recipients = new RecipientCSVCollection(); }
        public bool UpdateDelivery() { return false; }
        public RecipientCSV GetRecipientByDeliveryID(string id) { return null; }
        public String RecipientText { get { return FileName; } }
        public String Text { get { return ""; } }
        public String SendedDateText { get { return ""; } }
        public String DeliveredDateText { get { return ""; } }
        public Int32 DeliveredCount { get { return 0; } }
        public String Type { get { return "CSV"; } }
    }

    public class CSVError : Form
    {
        public bool anumber, random, report, voice, povolZavrit;
        public string filename, odeslanoZ, duvod;
        public int zbyvaji;
    }

    internal static class DetailCSVForm
    {
        public static DetailResult ShowDetail(OutboxCSVMessage message) { return DetailResult.None; }
    }
}
