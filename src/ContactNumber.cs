/*
 * Holds one phone number with its type. The type is fixed by the constructor and has no setter,
 * while the number can be replaced later. ToString returns the bare number, so a null number
 * prints as null.
 */
using System;

namespace Calmera.Aweg.Client
{
    public class ContactNumber
    {
        private ContactNumberType _type;
        private string _number;

        public ContactNumber(ContactNumberType type, string number)
        {
            _type = type;
            _number = number;
        }

        /// <summary>
        /// The number type.
        /// </summary>
        public ContactNumberType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// The phone number.
        /// </summary>
        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }

        public override string ToString()
        {
            return Number;
        }
    }
}
