using System;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// A named group whose members are references to a contact's number of a given type, not copies
    /// of contacts.
    /// </summary>
    public class DistributionList : ContactBase
    {
        /// <summary>
        /// The numbers of this distributionList.
        /// </summary>
        public DistributionListItemCollection Numbers { get; private set; }

        public DistributionList()
        {
            Numbers = new DistributionListItemCollection();
        }

        public DistributionList(object id, string displayName)
        {
            Numbers = new DistributionListItemCollection();
            this._id = id;
            this._displayName = displayName;
        }

        /// <summary>
        /// Returns true of the distributionList Numbers contain 
        /// a distributionlistitem with this contactId and type.
        /// </summary>
        public bool Contain(object contactId, ContactNumberType numberType)
        {
            // Compares by contact ID and number type only, so the number text may differ; IDs must
            // be ints or the cast throws.
            foreach (DistributionListItem item in Numbers)
            {
                if ((int)item.ContactId == (int)contactId && (item.ContactNumber.Type == numberType))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
