/*
 * Describes how an import file maps onto user records: which sync types run, per-group settings
 * keyed by group id, the file type, and a column for each user attribute. Operation, member type,
 * email and active state are bare column names. The profile attributes use
 * UserSynchronizationColumnConfigurationSdo, so each one can also carry a ForceUpdate choice.
 * These attributes line up with the UserSynchronizationColumnValueSdo properties of
 * UserSynchronizationUserModelSdo, where the nullable ForceUpdate becomes a plain bool.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.User.Synchronization.Configurations
{
    /// <summary>
    /// This class defines the configuration used to import user and groups. 
    /// </summary>
    public class UserSynchronizationConfigurationV2Sdo
    {
        /// <summary>
        /// Computed rather than stored; with no setter it reads 2 whatever input the object was
        /// built from.
        /// </summary>
        public int Version => 2;
        /// <summary>
        /// A HashSet, so a sync type listed twice is kept only once.
        /// </summary>
        public HashSet<UserSynchronizationTypeSdo> SyncTypes { get; set; }
        public Dictionary<Guid, UserSynchronizationGroupConfigurationSdo> Groups { get; set; }
        public UserSynchronizationFileTypeSdo FileType { get; set; }

        #region Mapping
        #region Users
        public string OperationColumnName { get; set; }
        /// <summary>
        /// Nullable, so leaving it unset is distinct from choosing any operation.
        /// </summary>
        public UserSynchronizationOperationSdo? DefaultOperation { get; set; }
        public string MemberTypeColumnName { get; set; }
        public string EmailColumnName { get; set; }
        public string IsActiveColumnName { get; set; }

        public UserSynchronizationColumnConfigurationSdo LicenceTypeColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo FirstnameColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo LastnameColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo CommunicationEmailColumnConfiguration { get; set; }

        // address
        public UserSynchronizationColumnConfigurationSdo StreetAddressColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo StateOrProvinceColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo CityColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo CountryColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo PostalCodeColumnConfiguration { get; set; }

        // other
        public UserSynchronizationColumnConfigurationSdo JobTitleColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo MobilePhoneColumnConfiguration { get; set; }
        /// <summary>
        /// Feeds the model property named Website, and AboutMe matches the model's AboutMe.
        /// </summary>
        public UserSynchronizationColumnConfigurationSdo WebpageColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo CultureColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo AboutMeColumnConfiguration { get; set; }

        public UserSynchronizationColumnConfigurationSdo AddressSupplementColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo PronounsColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo BirthdayColumnConfiguration { get; set; }
        public UserSynchronizationColumnConfigurationSdo HiringDateColumnConfiguration { get; set; }
        #endregion



        #endregion
    }
}
