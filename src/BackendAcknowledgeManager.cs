using System;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// One acknowledgement for the gateway: a received message (by its id) or a delivery report
    /// (by its delivery id).
    /// </summary>
    internal class AcknowledgeItem
    {
        private string _id;
        private AckType _type;

        public AcknowledgeItem(string id, AckType type)
        {
            _id = id;
            _type = type;
        }

        /// <summary>
        /// The line the persistent backend reads, e.g. "ACK:REPORT:1002".
        /// </summary>
        public override string ToString()
        {
            return "ACK:" + _type.ToString().ToUpperInvariant() + ":" + _id;
        }
    }

    /// <summary>
    /// Queues acknowledgements and writes them to the standard input of the persistent backend,
    /// which then stops repeating those items. Items stay queued while no backend runs and go
    /// out with the next item.
    /// </summary>
    internal class BackendAcknowledgeManager
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(BackendAcknowledgeManager));

        public delegate bool AcknowledgeSentEventArgs();

        /// <summary>
        /// Raised after queued acknowledgements were written to the backend.
        /// </summary>
        public event AcknowledgeSentEventArgs AcknowledgeSent;

        private Queue<AcknowledgeItem> _items = new Queue<AcknowledgeItem>();

        public void AddItem(AcknowledgeItem item)
        {
            lock (_items)
            {
                _items.Enqueue(item);
                try
                {
                    Process process = Backend.BackendProcess;
                    if (process == null || process.HasExited)
                        return;
                    while (_items.Count > 0)
                    {
                        process.StandardInput.WriteLine(_items.Peek().ToString());
                        _items.Dequeue();
                    }
                    process.StandardInput.Flush();
                }
                catch (Exception ex)
                {
                    Log.Warn("Acknowledgement not sent", ex);
                    return;
                }
            }
            if (AcknowledgeSent != null)
                AcknowledgeSent();
        }
    }
}
