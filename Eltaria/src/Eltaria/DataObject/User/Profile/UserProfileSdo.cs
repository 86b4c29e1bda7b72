/*
 * Bundles a user's profile data: the UserSdo, social connections, company pages and endorsements
 * in string-keyed dictionaries, admin and content flags, available actions per entity type, and
 * contact and personal fields. It has no behavior of its own; every member is a settable property.
 * Its personal fields share names and types with UserProfileSettingsSdo. Some properties carry
 * Obsolete attributes.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Company.CompanySocialNetwork;
using Eltaria.DataObject.CompanyPage;
using Eltaria.DataObject.JsonConverters;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.UserGroup;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.User.Profile
{
    public class UserProfileSdo
    {
        /// <summary>
        /// Sets nothing, so every collection, Address and User stay null until a caller assigns
        /// them.
        /// </summary>
        public UserProfileSdo() { }

        public UserSdo User { get; set; }

        public ICollection<SocialNetworkConnectionSdo> SocialNetworkConnections { get; set; }

        /// <summary>
        /// Has the same shape as UserAccountsInfosSdo.UserSocialAccountsDictionary, a string key
        /// mapped to a list of CompanyPageLightSdo.
        /// </summary>
        public Dictionary<string, List<CompanyPageLightSdo>> CompanyPages { get; set; }

        public Dictionary<string, NetworkEndorsementSettingSdo> CompanyEndorsements { get; set; }

        public string CompanyLogoUrl { get; set; }

        public bool IsAdmin { get; set; }

        /// <summary>
        /// Newtonsoft.Json reads and writes this dictionary through SafeDictionaryKeyConverter,
        /// typed for EntityTypeSdo keys and lists of EntityActionSdo, instead of its built-in
        /// dictionary handling.
        /// </summary>
        [JsonConverter(typeof(SafeDictionaryKeyConverter<EntityTypeSdo, List<EntityActionSdo>>))]
        public Dictionary<EntityTypeSdo, List<EntityActionSdo>> AvailableActions { get; set; }
        public IList<string> UserCompanyNotificationTags { get; set; }
        public bool CanSubmitContent { get; set; }
        public bool CanModerateContent { get; set; }

        [Obsolete("Sur mobile, Passer par le service dédié")]
        public IEnumerable<HierarchicalGroupSdo> UserGroups { get; set; }
        [Obsolete("Sur mobile, Passer par le service dédié")]
        public IEnumerable<CompanyUserRegistrationInfoSdo> CompanyGroups { get; set; }

        public bool IsCountryCodeMandatory { get; set; }

        [Obsolete("Il faut voir ça différemment, une liste TW/LK/FB. Et pour chaque, quels comptes cibles sont utilisables.")]
        public bool CanUseUserPublishing { get; set; }

        public bool IsPhoneNumberValidated { get; set; }
        /// <summary>
        /// The number and PhoneCode are kept as two separate strings, and IsPhoneNumberValidated is
        /// a third independent flag.
        /// </summary>
        public string PhoneNumber { get; set; }

        public string PhoneCode { get; set; }

        public string JobTitle { get; set; }

        public UserAddressSdo Address { get; set; }

        [Obsolete("Passer par le cop setting")]
        public bool ReportContentEnabled { get; set; }

        public string RecoveryEmail { get; set; }

        public string WebsiteUrl { get; set; }

        public string Biography { get; set; }

        public bool CanSendMobileAlert { get; set; }

        public List<SocialNetworkNameSdo> ConnectableSocialNetworks { get; set; }

        public bool HasPermissionToUseAIForSharing { get; set; }

        public string Pronouns { get; set; }

        /// <summary>
        /// Nullable, so an unknown birthday or hiring date stays distinct from any real date.
        /// </summary>
        public DateTime? Birthday { get; set; }

        public DateTime? HiringDate { get; set; }
    }
}
