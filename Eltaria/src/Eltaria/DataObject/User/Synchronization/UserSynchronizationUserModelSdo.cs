/*
 * Holds one user's imported values in the shape set by the V2 configuration. IsActive, MemberType
 * and Email are plain values, matching that configuration's bare column names. Every other
 * attribute is a UserSynchronizationColumnValueSdo that pairs the raw string with a ForceUpdate
 * flag. A null property means no value object was set for that attribute.
 */
using Eltaria.DataObject.User.Synchronization.Configurations;

namespace Eltaria.DataObject.User.Synchronization
{
    public class UserSynchronizationUserModelSdo
    {
        public bool IsActive { get; set; }
        public UserSynchronizationMemberTypeSdo MemberType { get; set; }
        public string Email { get; set; }
        public UserSynchronizationColumnValueSdo LicenceType { get; set; }
        public UserSynchronizationColumnValueSdo Firstname { get; set; }
        public UserSynchronizationColumnValueSdo Lastname { get; set; }
        public UserSynchronizationColumnValueSdo CommunicationEmail { get; set; }

        // address
        public UserSynchronizationColumnValueSdo StreetAddress { get; set; }
        public UserSynchronizationColumnValueSdo PostalCode { get; set; }
        public UserSynchronizationColumnValueSdo City { get; set; }
        public UserSynchronizationColumnValueSdo StateOrProvince { get; set; }
        public UserSynchronizationColumnValueSdo Country { get; set; }

        // other
        public UserSynchronizationColumnValueSdo JobTitle { get; set; }
        public UserSynchronizationColumnValueSdo Website { get; set; }
        public UserSynchronizationColumnValueSdo MobilePhone { get; set; }
        public UserSynchronizationColumnValueSdo Culture { get; set; }
        public UserSynchronizationColumnValueSdo AboutMe { get; set; }

        public UserSynchronizationColumnValueSdo AddressSupplement { get; set; }
        public UserSynchronizationColumnValueSdo Pronouns { get; set; }
        /// <summary>
        /// Birthday and HiringDate are kept as text in Value like every other column, so any date
        /// parsing happens wherever they are read.
        /// </summary>
        public UserSynchronizationColumnValueSdo Birthday { get; set; }
        public UserSynchronizationColumnValueSdo HiringDate { get; set; }
    }
}
