using System;
using System.Collections.Generic;

namespace Calmera.Aweg.Client
{
    // SKELETON: compile-only; filled by the send/outbox work (issue 6).
    public class DeliveryInfoCollection : List<DeliveryInfo>
    {
    }

    internal class OutboxSMSRecipients : List<Recipient>
    {
        public Recipient FindByNumber(string number) { return Find(delegate(Recipient r) { return r.Number == number; }); }
    }

    internal class OutboxSMSMessage : IOutboxMessage
    {
        public UInt64 ID { get; set; }
        public string Text { get; set; }
        public DateTime SendedDate { get; set; }
        public OutboxSMSRecipients Recipients { get; private set; }
        public OutboxSMSMessage() { Recipients = new OutboxSMSRecipients(); }
        public Recipient GetRecipientByDeliveryInfoID(string id) { return null; }
        public DeliveryInfo GetDeliveryInfoByID(string id) { return null; }
        public String RecipientText { get { return ""; } }
        public String SendedDateText { get { return ""; } }
        public Int32 SendedCount { get { return 0; } }
        public String DeliveredDateText { get { return ""; } }
        public Int32 DeliveredCount { get { return 0; } }
        public String Type { get { return "SMS"; } }
        public bool IsDeliveryDisabled { get { return false; } }
    }
}
