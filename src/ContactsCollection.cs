/*
 * Keeps contacts sorted by display name, ignoring case in the current culture. Each add, insert,
 * remove or clear raises ContactsManager.ContactsChangedEvent. The indexer setter neither sorts
 * nor raises the event.
 */
using System;
using System.Collections.Generic;

namespace Calmera.Aweg.Client
{
	public class ContactsCollection : System.Collections.CollectionBase, IList<Contact>
	{
		private ContactsComparer _comparer = new ContactsComparer();

		#region IList<Contact> Members

		public int IndexOf(Contact item)
		{
			return InnerList.IndexOf(item);
		}

		/// <summary>
		/// The list is resorted after inserting, so the item need not stay at index.
		/// </summary>
		public void Insert(int index, Contact item)
		{
			InnerList.Insert(index, item);
			Sort();
			ContactsManager.ContactsChangedEvent();
		}

		public Contact this[int index]
		{
			get
			{
				return (Contact)InnerList[index];
			}
			set
			{
				InnerList[index] = value;
			}
		}

		#endregion

		#region ICollection<Contact> Members

		public void Add(Contact item)
		{
			InnerList.Add(item);
			Sort();
			ContactsManager.ContactsChangedEvent();
		}

		public Contact Add(int id)
		{
			Contact ct = new Contact(id);
			InnerList.Add(ct);
			Sort();
			ContactsManager.ContactsChangedEvent();
			return ct;
		}

		public Contact Add(int id, string name)
		{
			Contact ct = new Contact(id, name);
			InnerList.Add(ct);
			Sort();
			ContactsManager.ContactsChangedEvent();
			return ct;
		}
		
		/// <summary>
		/// Sorts and raises the event once for the whole batch, not once per item.
		/// </summary>
		public void AddRange(IEnumerable<Contact> items)
		{
			foreach (Contact ct in items)
			{
				InnerList.Add(ct);
			}
			Sort();
			ContactsManager.ContactsChangedEvent();
		}

		public bool Contains(Contact item)
		{
			return InnerList.Contains(item);
		}

		public void CopyTo(Contact[] array, int arrayIndex)
		{
			InnerList.CopyTo(array, arrayIndex);
		}

		public bool IsReadOnly
		{
			get { return InnerList.IsReadOnly; }
		}

		/// <summary>
		/// Deletes the contact by ID through DistributionListManager and raises DLChangedEvent
		/// before the local removal. Returns whether the item was in this list.
		/// </summary>
		public bool Remove(Contact item)
		{
			DistributionListManager.DeleteContact(item.ID);
			DistributionListManager.DLChangedEvent();
			bool found = InnerList.Contains(item);
			InnerList.Remove(item);
			ContactsManager.ContactsChangedEvent();
			return found;
		}
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			ContactsManager.ContactsChangedEvent();
		}
		#endregion

		#region IEnumerable<Contact> Members

		/// <summary>
		/// Enumerates a copy taken at call time, so the collection can change while a caller loops
		/// over it without disturbing the loop.
		/// </summary>
		public IEnumerator<Contact> GetEnumerator()
		{
			Contact[] temp = new Contact[InnerList.Count];
			InnerList.CopyTo(temp);
			List<Contact> l = new List<Contact>();
            l.AddRange(temp);
			return l.GetEnumerator();
		}

		#endregion

		internal void Sort()
		{
			InnerList.Sort(0, InnerList.Count, _comparer);
		}
	}

	class ContactsComparer : IComparer<Contact>, System.Collections.IComparer
	{
		#region IComparer<Contact> Members

		/// <summary>
		/// Names that differ only in case compare equal.
		/// </summary>
		public int Compare(Contact x, Contact y)
		{
			return StringComparer.CurrentCultureIgnoreCase.Compare(x.DisplayName, y.DisplayName);
		}

		#endregion

		#region IComparer Members

		public int Compare(object x, object y)
		{
			if ((x is Contact) && (y is Contact))
			{
				return StringComparer.CurrentCultureIgnoreCase.Compare(((Contact)x).DisplayName, ((Contact)y).DisplayName);
			}
	
			// Anything other than two Contacts compares equal.
			return 0;
		}

		#endregion
	}

}
