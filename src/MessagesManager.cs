using System;
using System.Collections.Generic;

namespace Calmera.Aweg.Client
{
    // SKELETON: compile-only; filled by the send/outbox work (issue 6).
    internal class OutboxMessageCollection : List<IOutboxMessage>
    {
        public IOutboxMessage this[ulong id] { get { return Find(delegate(IOutboxMessage m) { return m.ID == id; }); } }
    }

    internal static class MessagesManager
    {
        internal delegate void OutboxMessagesChangedHandler();
        internal static event OutboxMessagesChangedHandler OutboxMessagesChanged;
        internal static OutboxMessageCollection OutboxMessages = new OutboxMessageCollection();
        internal static DateTime LastDeliveryCheck;
        internal static void OutboxMessagesChangedEvent() { if (OutboxMessagesChanged != null) OutboxMessagesChanged(); }
        internal static void messagesOutboxSave() { }
        internal static void MessagesOutboxLoadBegin() { }
        internal static void MessagesOutboxSaveBegin() { }
    }
}
