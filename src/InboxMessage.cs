namespace Calmera.Aweg.Client
{
    /// <summary>
    /// A received SMS as the backend's SM line gives it.
    /// </summary>
    public class InboxMessage
    {
        public string ID { get; set; }
        public string Sender { get; set; }
        /// <summary>
        /// The name of the contact that holds the sender's number, else null.
        /// </summary>
        public string SenderName { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// The date as the backend sent it, e.g. "27/10/2006 08:45:02".
        /// </summary>
        public string date { get; set; }
        /// <summary>
        /// Read mark.
        /// </summary>
        public bool Status { get; set; }
    }
}
