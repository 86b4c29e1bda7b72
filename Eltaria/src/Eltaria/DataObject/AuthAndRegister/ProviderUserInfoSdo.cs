/*
 * Holds the user profile an access provider returns, tagged with the provider type: account
 * identity, name, contact, address, culture and profile text, two optional dates, content cultures
 * and extra key-value details.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.AuthAndRegister
{
    public class ProviderUserInfoSdo
    {
        public AccessProviderTypeSdo ProviderType { get; set; }

        public string AccountName { get; set; }
        public string AccountId { get; set; }
        public string Email { get; set; }
        public string Firstname { get; set; }
        public string LastName { get; set; }
        public string ProfileImageUrl { get; set; }
        public string JobTitle { get; set; }
        public string Website { get; set; }
        public string StreetAddress { get; set; }
        public string StreetAddressSupplement { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string Country { get; set; }
        public string PhoneNumber { get; set; }
        public string UserCulture { get; set; }
        public string AboutMe { get; set; }
        public string Pronouns { get; set; }
        /// <summary>
        /// Birthday and HiringDate are nullable, so a value the provider didn't supply stays null
        /// instead of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? Birthday { get; set; }
        public DateTime? HiringDate { get; set; }
        public List<string> ContentCultures { get; set; }
        /// <summary>
        /// Extra provider details as string pairs; null unless a producer assigns them.
        /// </summary>
        public Dictionary<string, string> AddtionnalInfos { get; set; }
    }
}
