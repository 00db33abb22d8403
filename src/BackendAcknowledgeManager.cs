using System;

namespace Calmera.Aweg.Client
{
    // SKELETON: compile-only; filled by the send/outbox work (issue 6).
    internal class AcknowledgeItem
    {
        public AcknowledgeItem(string id, AckType type) { }
    }

    internal class BackendAcknowledgeManager
    {
        public delegate bool AcknowledgeSentEventArgs();
        public event AcknowledgeSentEventArgs AcknowledgeSent;
        public void AddItem(AcknowledgeItem item) { if (AcknowledgeSent != null) AcknowledgeSent(); }
    }
}
