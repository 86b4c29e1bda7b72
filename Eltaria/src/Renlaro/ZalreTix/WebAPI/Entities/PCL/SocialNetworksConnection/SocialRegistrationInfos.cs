using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.User.Profile;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialNetworksConnection
{
    /// <summary>
    /// Classe permettant de renseigner les informations d'un réseau social
    /// </summary>
    public class SocialRegistrationInfos
    {
        /// <summary>
        /// Identifiant de l'utilisateur
        ///
        /// Yammer
        /// Twitter
        /// Google
        /// Facebook
        /// LinkedIn
        ///
        /// Vk
        /// OpenIdSwitcher
        /// </summary>
        public string RegistrationKey { get; set; }

        /// <summary>
        /// Id de l'entreprise
        /// Peut être un Guid.Empty
        /// </summary>
        public Guid CompanyId { get; set; }

        /// <summary>
        /// Email préférentiel SucStudio
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// This is reaaly the email used by social network to perform the authentification.
        /// Apply for OpeniD/Google
        /// For LinkedIn, Facebook or twitter, SOC use a fictif token, I do not know why
        /// </summary>
        public string RecoveryEmail { get; set; }

        /// <summary>
        /// Password (OpenId Uniquement)
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Prénom
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Culture par défault
        /// </summary>
        public string Culture { get; set; }

        /// <summary>
        /// Langues de contenus
        /// </summary>
        [System.Obsolete("Utiliser OrderedContentCultures")]
        public List<string> ContentCultures { get; set; }

        /// <summary>
        /// Liste des culture de contenu par ordre de préférence
        /// </summary>
        public List<OrderedUserContentCultureSdo> OrderedContentCultures { get; set; }

        /// <summary>
        /// InvitationKey
        /// </summary>
        public Guid? InvitationKey { get; set; }

        /// <summary>
        /// OpenEltariaKey le network 174
        /// </summary>
        public string OpenEltariaKey { get; set; }

        /// <summary>
        /// Permalink ou network permalink
        /// </summary>
        public string Permalink { get; set; }

        /// <summary>
        /// Global Realm Field values
        /// </summary>
        public List<CompanyUserRegistrationInfoValue> CompanyUserRegistrationInfoValues { get; set; }

        /// <summary>
        /// Country Profile field
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Profile field
        /// </summary>
        public UserProfileMailPreferencesSdo MailPreferences { get; set; }

        #region NewProfileFields

        /// <summary>
        /// Profile field JobTitle
        /// </summary>
        public string JobTitle { get; set; }

        /// <summary>
        /// Bio
        /// </summary>
        public string Bio { get; set; }

        /// <summary>
        /// Phone code
        /// </summary>
        public string PhoneCode { get; set; }

        /// <summary>
        /// phone Number
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Url
        /// </summary>
        public string WebsiteUrl { get; set; }

        /// <summary>
        /// Postal Address
        /// </summary>
        public UserAddressSdo PostalAddress { get; set; }

        /// <summary>
        /// Pronouns
        /// </summary>
        public string Pronouns { get; set; }

        /// <summary>
        /// Birthday
        /// </summary>
        public DateTime? Birthday { get; set; }

        /// <summary>
        /// Hiring Date
        /// </summary>
        public DateTime? HiringDate { get; set; }

        #endregion NewProfileFields
    }
}
