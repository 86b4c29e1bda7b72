using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Newtonsoft.Json;
using Eltaria.DataObject.AuthAndRegister;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    /// <summary>
    /// Each instance gets a new AuthenticationId unless one is assigned.
    /// </summary>
    public class SigninResponse
    {
        public AccessProviderTypeSdo ProviderType { get; set; }

        public Guid AuthenticationId { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Username and LastUsedCompanyId are fields, not properties.
        /// </summary>
        public string Username;
        public bool Success { get; set; }

        public Guid LastUsedCompanyId;

        public string Message { get; set; }

        public ApiAuthenticationToken OAuthAccessToken { get; set; }

        public string RequestJoinCompanyKey { get; set; }

        public CompanyDetailForRegistration RequestJoinCompanyDetail { get; set; }

        /// <summary>
        /// Remplace le MaxSessionValidityTimeout du token car c'est le serveur qui garde le focus.
        /// Le timeout du token n'est pas renvoyé au client.
        /// Si TimeSpan.Zero : pas de timeout
        /// </summary>
        [JsonIgnore]
        public TimeSpan MaxSessionValidityTimeout { get; set; } = TimeSpan.Zero;
    }
}
