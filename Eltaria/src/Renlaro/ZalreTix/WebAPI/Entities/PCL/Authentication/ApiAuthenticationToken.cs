/*
 * Maps a JSON token payload onto typed members through Newtonsoft JsonProperty names such as
 * access_token and expires_in. Expiry appears three ways: ExpiresIn and Expires as strings, and
 * UnixExpires as a long.
 */
using Newtonsoft.Json;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class ApiAuthenticationToken
    {
        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }

        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }

        [JsonProperty(PropertyName = "expires_in")]
        public string ExpiresIn { get; set; }

        [JsonProperty(PropertyName = ".issued")]
        public string Issued { get; set; }

        [JsonProperty(PropertyName = ".expires")]
        public string Expires { get; set; }

        [JsonProperty(PropertyName = "unixexpires")]
        public long UnixExpires { get; set; }

        /// <summary>
        /// Nullable, so a payload without authentication_id leaves this null instead of Guid.Empty.
        /// </summary>
        [JsonProperty(PropertyName = "authentication_id")]
        public Guid? AuthenticationId { get; set; }
    }
}
