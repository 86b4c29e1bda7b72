using System;
using System.Globalization;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.SecureStorage;

namespace Eltaria.Mobile.Core.Services.Authentication
{
    /// <summary>
    /// Keeps the token the web API gives at sign-in: the API client sends it from then on, and
    /// the secure storage keeps it for the next launches.
    /// </summary>
    public class UserTokenService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static UserTokenService _instance;

        public static UserTokenService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new UserTokenService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// False, and nothing kept, when there is no token or it cannot be stored.
        /// </summary>
        public async Task<bool> SaveUserToken(ApiAuthenticationToken token)
        {
            if (string.IsNullOrWhiteSpace(token?.AccessToken))
                return false;

            try
            {
                var mobileToken = new MobileToken
                {
                    AccessToken = token.AccessToken,
                    Expires = GetExpiry(token),
                    AuthenticationId = token.AuthenticationId ?? Guid.Empty
                };

                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = mobileToken;
                await SecureStorageService.Instance.SetEltariaAuthToken(mobileToken);
                return true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }

        /// <summary>
        /// The expiry is read from the Unix time when given, else from the ".expires" date, else
        /// from the lifetime in seconds counted from now, in UTC.
        /// </summary>
        private static DateTime GetExpiry(ApiAuthenticationToken token)
        {
            if (token.UnixExpires > 0)
                return DateTimeOffset.FromUnixTimeSeconds(token.UnixExpires).UtcDateTime;

            if (DateTime.TryParse(token.Expires, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var expires))
                return expires;

            return double.TryParse(token.ExpiresIn, NumberStyles.Number, CultureInfo.InvariantCulture, out var seconds)
                ? DateTime.UtcNow.AddSeconds(seconds)
                : DateTime.UtcNow;
        }
    }
}
