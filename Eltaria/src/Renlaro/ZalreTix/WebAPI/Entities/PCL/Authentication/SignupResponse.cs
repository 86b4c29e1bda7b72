/*
 * Returns the signup outcome: the validation status, the eligible companies, whether a password
 * must be set along with its regex, the provider user info and an access token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration;
using Eltaria.DataObject.AuthAndRegister;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class SignupResponse
    {
        /// <summary>
        /// Remplace le MaxSessionValidityTimeout du token car c'est le serveur qui garde le focus.
        /// Si TimeSpan.Zero : pas de timeout
        /// </summary>
        public TimeSpan MaxSessionValidityTimeout { get; set; } = TimeSpan.Zero;

        /// <summary>
        /// Has no initializer, unlike in SignupResult, so it stays Guid.Empty unless a value is
        /// assigned.
        /// </summary>
        public Guid AuthenticationId { get; set; }

        public AccessProviderTypeSdo ProviderType { get; set; }

        public RegistrationValidationResult SignupValidationStatus { get; set; }

        public List<CompanyDetailForRegistration> EligibleCompanies { get; set; }

        public bool NeedToSetPassword { get; set; }

        public string ValidationPasswordRegEx { get; set; }

        public ProviderUserInfoSdo ProviderUserInfo { get; set; }

        public ApiAuthenticationToken OAuthAccessToken { get; set; }
    }
}
