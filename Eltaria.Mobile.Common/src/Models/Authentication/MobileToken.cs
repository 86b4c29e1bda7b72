using System;

namespace Eltaria.Mobile.Common.Models.Authentication
{
    /// <summary>
    /// The bearer token the web API hands out, kept in secure storage between launches.
    /// </summary>
    public class MobileToken
    {
        public string AccessToken { get; set; }

        /// <summary>
        /// UTC expiry of AccessToken.
        /// </summary>
        public DateTime Expires { get; set; }

        public Guid AuthenticationId { get; set; }

        /// <summary>
        /// A token with no access token, or one past its expiry, is not valid.
        /// </summary>
        public bool IsValid => !string.IsNullOrWhiteSpace(AccessToken) && Expires > DateTime.UtcNow;
    }
}
