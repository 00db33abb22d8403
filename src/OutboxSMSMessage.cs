using System;
using System.Collections.Generic;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Delivery information of one recipient, one item per sent part.
    /// </summary>
    public class DeliveryInfoCollection : List<DeliveryInfo>
    {
    }

    /// <summary>
    /// Recipients of one outbox SMS.
    /// </summary>
    internal class OutboxSMSRecipients : List<Recipient>
    {
        /// <summary>
        /// The backend echoes the number without spaces, so spaces are ignored on both sides.
        /// </summary>
        public Recipient FindByNumber(string number)
        {
            string wanted = (number ?? "").Replace(" ", "");
            return Find(delegate(Recipient r) { return r.Number != null && r.Number.Replace(" ", "") == wanted; });
        }
    }

    /// <summary>
    /// One sent SMS in the outbox; its texts and counts are read from its recipients' delivery infos.
    /// </summary>
    internal class OutboxSMSMessage : IOutboxMessage
    {
        private OutboxSMSRecipients _recipients = new OutboxSMSRecipients();

        public UInt64 ID { get; set; }
        public string Text { get; set; }
        public DateTime SendedDate { get; set; }

        public OutboxSMSRecipients Recipients
        {
            get { return _recipients; }
        }

        public String Type
        {
            get { return "SMS"; }
        }

        /// <summary>
        /// All delivery infos of all recipients.
        /// </summary>
        private List<DeliveryInfo> AllDeliveryInfos
        {
            get
            {
                List<DeliveryInfo> infos = new List<DeliveryInfo>();
                foreach (Recipient r in _recipients)
                {
                    if (r.DeliveryInfo != null)
                        infos.AddRange(r.DeliveryInfo);
                }
                return infos;
            }
        }

        public Recipient GetRecipientByDeliveryInfoID(string id)
        {
            foreach (Recipient r in _recipients)
            {
                if (r.DeliveryInfo != null && r.DeliveryInfo.Exists(delegate(DeliveryInfo di) { return di.ID == id; }))
                    return r;
            }
            return null;
        }

        public DeliveryInfo GetDeliveryInfoByID(string id)
        {
            return AllDeliveryInfos.Find(delegate(DeliveryInfo di) { return di.ID == id; });
        }

        /// <summary>
        /// The recipients' names; a bare number shows the name of the contact holding it.
        /// </summary>
        public String RecipientText
        {
            get
            {
                List<string> names = new List<string>();
                foreach (Recipient r in _recipients)
                    names.Add(RecipientName(r));
                return String.Join(", ", names.ToArray());
            }
        }

        internal static string RecipientName(Recipient r)
        {
            if (!String.IsNullOrEmpty(r.DisplayName))
                return r.DisplayName;
            foreach (Contact contact in ContactsManager.Contacts)
            {
                foreach (ContactNumber number in contact.Numbers)
                {
                    if (number.Number == r.Number)
                        return contact.DisplayName;
                }
            }
            return r.Number;
        }

        public String SendedDateText
        {
            get { return SendedDate.ToString(Helper.ShownDateFormat); }
        }

        /// <summary>
        /// Sent parts, one delivery info each.
        /// </summary>
        public Int32 SendedCount
        {
            get { return AllDeliveryInfos.Count; }
        }

        public Int32 DeliveredCount
        {
            get { return AllDeliveryInfos.FindAll(delegate(DeliveryInfo di) { return di.State == DeliveryState.Delivered; }).Count; }
        }

        /// <summary>
        /// The date of the last delivery when every part is delivered, else the parts' state.
        /// </summary>
        public String DeliveredDateText
        {
            get
            {
                List<DeliveryInfo> infos = AllDeliveryInfos;
                if (infos.Count == 0)
                    return "";
                DeliveryState state = StateOf(infos);
                if (state != DeliveryState.Delivered)
                    return StateText(state);
                return LastDate(infos).ToString(Helper.ShownDateFormat);
            }
        }

        /// <summary>
        /// The latest date of the delivery infos; DateTime.MinValue when there is none.
        /// </summary>
        internal static DateTime LastDate(IEnumerable<DeliveryInfo> infos)
        {
            DateTime last = DateTime.MinValue;
            foreach (DeliveryInfo di in infos)
            {
                if (di.Date > last)
                    last = di.Date;
            }
            return last;
        }

        /// <summary>
        /// The state of a message's parts: Error or NotDelivered when a part was reported so,
        /// Disabled or Delivered when all parts are, else SentOut (reports awaited).
        /// </summary>
        internal static DeliveryState StateOf(IEnumerable<DeliveryInfo> infos)
        {
            bool allDisabled = true, allDelivered = true;
            foreach (DeliveryInfo di in infos)
            {
                if (di.State == DeliveryState.Error || di.State == DeliveryState.NotDelivered)
                    return di.State;
                allDisabled &= di.State == DeliveryState.Disabled;
                allDelivered &= di.State == DeliveryState.Delivered;
            }
            return allDisabled ? DeliveryState.Disabled : (allDelivered ? DeliveryState.Delivered : DeliveryState.SentOut);
        }

        internal static string StateText(DeliveryState state)
        {
            return Localization.DeliveryState.ResourceManager.GetString(state.ToString(), Localization.DeliveryState.Culture) ?? state.ToString();
        }

        /// <summary>
        /// True when every delivery info is Disabled (sent without a report).
        /// </summary>
        public bool IsDeliveryDisabled
        {
            get
            {
                List<DeliveryInfo> infos = AllDeliveryInfos;
                return infos.Count > 0 && infos.TrueForAll(delegate(DeliveryInfo di) { return di.State == DeliveryState.Disabled; });
            }
        }
    }
}
