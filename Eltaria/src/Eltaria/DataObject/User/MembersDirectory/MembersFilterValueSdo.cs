/*
 * Holds one members-directory filter: a type, plus either a string value or a subtype, depending
 * on which constructor is used.
 */
namespace Eltaria.DataObject.User.MembersDirectory
{
    public class MembersFilterValueSdo
    {
        public string Value { get; set; }
        public MembersFilterValueTypeSdo Type { get; set; }
        public MembersFilterValueSubTypeSdo? SubType { get; set; }

        public MembersFilterValueSdo() { }

        public MembersFilterValueSdo(MembersFilterValueTypeSdo type)
        {
            Type = type;
        }
        /// <summary>
        /// Stores the value's ToString() text, so an integer 5 becomes "5". A null value throws
        /// NullReferenceException.
        /// </summary>
        public MembersFilterValueSdo(MembersFilterValueTypeSdo type, object value) : this(type)
        {
            Value = value.ToString();
        }

        public MembersFilterValueSdo(MembersFilterValueTypeSdo type, MembersFilterValueSubTypeSdo subType) : this(type)
        {
            SubType = subType;
        }
    }
}
