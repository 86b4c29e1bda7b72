/*
 * Defines the payload a user sends to join a company, and the result that comes back. The request
 * carries a request key, registration field values and optional profile data such as address,
 * phone, pronouns, birthday and hiring date. JoinCompanyResponse is built through its Succeed and
 * Fail factories.
 */
using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration;
using Eltaria.DataObject.User.Profile;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class JoinCompanyRequest
    {
        public string RequestKey { get; set; }

        public List<CompanyUserRegistrationInfoValue> CompanyUserRegistrationInfoValues { get; set; }

        public string CountryCode { get; set; }

        public UserProfileMailPreferencesSdo MailPreferences { get; set; }

        /// <summary>
        /// Starts as true, so a request that leaves this flag out keeps it switched on.
        /// </summary>
        public bool CheckPronounsBirthdayHiringFields { get; set; } = true;

        public bool UseFieldSettings { get; set; }

        public UserAddressSdo PostalAddress { get; set; }

        public string JobTitle { get; set; }

        public string WebsiteUrl { get; set; }

        public string Bio { get; set; }

        public string PhoneCode { get; set; }

        public string PhoneNumber { get; set; }

        public string Pronouns { get; set; }

        public DateTime? Birthday { get; set; }

        public DateTime? HiringDate { get; set; }
    }

    public class JoinCompanyResponse
    {
        public bool Succeeded { get; set; }

        public JoinCompanyError Error { get; set; }

        public static JoinCompanyResponse Succeed()
        {
            return new JoinCompanyResponse { Succeeded = true };
        }

        /// <summary>
        /// Sets Succeeded to false and records the error. Succeed, by contrast, leaves Error at its
        /// default value.
        /// </summary>
        public static JoinCompanyResponse Fail(JoinCompanyError error)
        {
            return new JoinCompanyResponse { Succeeded = false, Error = error };
        }
    }
}
