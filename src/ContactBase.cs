namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Shared name and ID for contacts and distribution lists.
    /// </summary>
    public class ContactBase
    {
        protected string _displayName;
        /// <summary>
        /// The DisplayName of the Contact, this should be unique in the contacts
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Stored as object, but the lookup and save code casts it to int; -1 and int.MinValue have
        /// special meaning when saving.
        /// </summary>
        protected object _id;
        /// <summary>
        /// The Id of the Contact, this should be unique in the contacts
        /// </summary>
        public object ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
