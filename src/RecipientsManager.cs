/*
 * Keeps one process-wide recipient list for the New SMS page and raises one parameterless event
 * after every change to it. Listeners get no details of the change, so they read Recipients again.
 * RecipientCollection wraps a List and calls back into the static manager after each Add,
 * AddRange, Remove or Clear. Enumeration works on a snapshot copy.
 */
using System;
using System.Collections.Generic;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// The recipients of the message on the New SMS page.
    /// </summary>
    internal static class RecipientsManager
    {
        internal delegate void RecipientsListChangedHandler();

        /// <summary>
        /// Raised after every change of Recipients.
        /// </summary>
        internal static event RecipientsListChangedHandler RecipientsListChanged;

        private static RecipientCollection _recipients = new RecipientCollection();

        internal static RecipientCollection Recipients
        {
            get { return _recipients; }
        }

        internal static void RecipientsListChangedEvent()
        {
            if (RecipientsListChanged != null)
                RecipientsListChanged();
        }
    }

    /// <summary>
    /// A list of recipients that reports each change through RecipientsManager.
    /// </summary>
    internal class RecipientCollection : IEnumerable<Recipient>
    {
        private List<Recipient> _list = new List<Recipient>();

        public int Count
        {
            get { return _list.Count; }
        }

        public void Add(Recipient recipient)
        {
            _list.Add(recipient);
            RecipientsManager.RecipientsListChangedEvent();
        }

        public void AddRange(IEnumerable<Recipient> recipients)
        {
            // A whole range raises the event once, not once per recipient.
            _list.AddRange(recipients);
            RecipientsManager.RecipientsListChangedEvent();
        }

        public void Remove(Recipient recipient)
        {
            // The result of List.Remove is ignored, so the event is raised even when the recipient
            // was not in the list.
            _list.Remove(recipient);
            RecipientsManager.RecipientsListChangedEvent();
        }

        public void Clear()
        {
            _list.Clear();
            RecipientsManager.RecipientsListChangedEvent();
        }

        public IEnumerator<Recipient> GetEnumerator()
        {
            // Enumerating a copy lets a foreach body or an event handler call Add or Remove
            // without the inner list throwing InvalidOperationException for a changed collection.
            return new List<Recipient>(_list).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
