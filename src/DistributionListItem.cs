using System;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// An item in a DistributionList.
    /// An item consists of a contact and a number type.
    /// </summary>
    public class DistributionListItem : IComparable
    {
        /// <summary>
        /// The contacts display name the item is made of.
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// The contacts id the item is made of.
        /// </summary>
        public object ContactId { get; set; }

        /// <summary>
        /// The contacts number the item is made of.
        /// </summary>
        public ContactNumber ContactNumber { get; set; }

        /// <summary>
        /// Compares the items contactnames by alphabetical ranking.
        /// </summary>
        /// <param name="obj">The item to compare to.</param>
        public int CompareTo(object obj)
        {
            // Throws if obj is not a DistributionListItem or if either ContactName is null;
            // comparison follows the current culture.
            return this.ContactName.CompareTo(((DistributionListItem)obj).ContactName);
        }

        public DistributionListItem(object contactId, string contactName, ContactNumberType type, string number)
        {
            ContactId = contactId;
            ContactName = contactName;
            ContactNumber = new ContactNumber(type, number);
        }

        /// <summary>
        /// The syntax of the item is: "contactname(numbertype)".
        /// </summary>
        public override string ToString()
        {
            return this.ContactName + "(" + this.ContactNumber.Type.ToString() + ")";
        }

        /// <summary>
        /// Equal only when ID, number type and number text all match, unlike
        /// DistributionList.Contain, which ignores the text.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DistributionListItem)
            {
                DistributionListItem o = (DistributionListItem)obj;
                if (object.Equals(o.ContactId, this.ContactId) && o.ContactNumber.Type == this.ContactNumber.Type && o.ContactNumber.Number==this.ContactNumber.Number)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes on the ID alone, which stays consistent with Equals because equal items share an
        /// ID; throws if ContactId is null.
        /// </summary>
        public override int GetHashCode()
        {
            return ContactId.GetHashCode();
        }
    }
}
