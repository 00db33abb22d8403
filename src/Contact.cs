using System;
using System.Collections.Generic;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// A contact of the address book: a display name and its numbers, at most one of each type.
    /// </summary>
    public class Contact : ContactBase
    {
        private ContactNumberCollection _numbers = new ContactNumberCollection();

        public Contact(int id)
        {
            _id = id;
        }

        public Contact(int id, string name)
        {
            _id = id;
            _displayName = name;
        }

        /// <summary>
        /// The numbers of the contact.
        /// </summary>
        public ContactNumberCollection Numbers
        {
            get { return _numbers; }
        }
    }

    /// <summary>
    /// The numbers of a contact, found by position or by number type.
    /// </summary>
    public class ContactNumberCollection : IEnumerable<ContactNumber>
    {
        private List<ContactNumber> _numbers = new List<ContactNumber>();

        public int Count
        {
            get { return _numbers.Count; }
        }

        public ContactNumber this[int index]
        {
            get { return _numbers[index]; }
        }

        /// <summary>
        /// The number of the given type, or null when the contact has none.
        /// </summary>
        public ContactNumber this[ContactNumberType type]
        {
            get
            {
                int index = IndexOf(type);
                return index == -1 ? null : _numbers[index];
            }
        }

        /// <summary>
        /// The numbers as a list indexed by position.
        /// </summary>
        public List<ContactNumber> NumbersColl
        {
            get { return _numbers; }
        }

        /// <summary>
        /// Position of the number of the given type, or -1 when the contact has none.
        /// </summary>
        public int IndexOf(ContactNumberType type)
        {
            return _numbers.FindIndex(delegate(ContactNumber n) { return n.Type == type; });
        }

        public void Add(ContactNumber number)
        {
            _numbers.Add(number);
        }

        public IEnumerator<ContactNumber> GetEnumerator()
        {
            return _numbers.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// An item of the recipients combo on the New SMS page: the manual-entry item, a contact's
    /// number or a distribution list.
    /// </summary>
    public class ContactListItem
    {
        public string Name { get; private set; }
        public string Number { get; private set; }
        public ContactType Type { get; private set; }
        public object Id { get; private set; }

        public ContactListItem(string name, string number, ContactType type, object id)
        {
            Name = name;
            Number = number;
            Type = type;
            Id = id;
        }

        public override string ToString()
        {
            if (Type == ContactType.Contact)
                return String.Format("{0} ({1})", Name, Number);
            return Name;
        }
    }
}
