/*
 * Stores strings in .NET MAUI secure storage through one lazily created shared instance, and moves
 * any value still held in a legacy store into it on the first read. The API token is built on top
 * of this: it is serialised as JSON under one key and also kept in memory. The last used login
 * identifier is stored under a second key. Most entry points catch exceptions, log them and fall
 * back to an empty string or a completed task.
 */
namespace Eltaria.Mobile.Core.Services.SecureStorage
{
    using Eltaria.Mobile.Client.Clients;
    using Eltaria.Mobile.Common.Models.Authentication;
    using Newtonsoft.Json;
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Eltaria.Mobile.Common.Extensions;
    using Eltaria.Mobile.Common.Services;

    public class SecureStorageService : ServiceBase
    {
        static SecureStorageService _instance;
        private static readonly object Instancelock = new object();

        public static SecureStorageService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SecureStorageService();
                        }
                    }
                }
                return _instance;
            }
        }

        #region Main token

        /// <summary>
        /// LoadToken returns this copy without reading storage while it is non-null, and SaveToken
        /// replaces it before writing.
        /// </summary>
        private MobileToken _currentEltariaApiToken;
        private const string TokenKey = "soctoken";
        private const string LoginIdKey = "loginid";

        public Task<string> LoadSecuredAsync(string key)
        {
            try
            {
                // The legacy read blocks. A non-empty legacy value is first written to the new
                // store and only then removed from the legacy one, so if the write fails, the
                // legacy copy stays for the next attempt.
                var legacyValue = CrossPlugins.XService.Instance.LegacySecureStorage.GetAsync(key).Result;
                //Migration to new format
                if (legacyValue.IsNotNullOrEmpty())
                {
                    SaveSecuredAsync(key, legacyValue).GetAwaiter().GetResult();
                    CrossPlugins.XService.Instance.LegacySecureStorage.Remove(key);
                }

                // This call blocks until the thread-pool lambda hands back the storage task, and
                // that task is then returned for the caller to await.
                return Task.Run(async () =>
                {
                    return Microsoft.Maui.Storage.SecureStorage.GetAsync(key);
                }).Result;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.FromResult(string.Empty);
            }
        }

        public Task SaveSecuredAsync(string key, string value)
        {
            try
            {
                // Only a failure while starting the task is caught here; a failure inside SetAsync
                // reaches whoever awaits the returned task.
                return Task.Run(() =>
                {
                    return Microsoft.Maui.Storage.SecureStorage.SetAsync(key, value);
                });
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.CompletedTask;
            }
        }

        public void RemoveAllSecured()
        {
            try
            {
                // The new store is cleared first, so if it throws, the legacy store is left
                // untouched.
                Microsoft.Maui.Storage.SecureStorage.RemoveAll();
                CrossPlugins.XService.Instance.LegacySecureStorage.RemoveAll();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return;
            }
        }

        public void RemoveSecured(string key)
        {
            try
            {
                Microsoft.Maui.Storage.SecureStorage.Remove(key);
                CrossPlugins.XService.Instance.LegacySecureStorage.Remove(key);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return;
            }
        }


        public async Task<MobileToken> GetEltariaAuthToken()
        {
            return await LoadToken();
        }

        public Task SetEltariaAuthToken(MobileToken token)
        {
            return SaveToken(token);
        }

        private async Task<MobileToken> LoadToken()
        {
            try
            {
                if (_currentEltariaApiToken != null)
                    return _currentEltariaApiToken;

                var loadedToken = await LoadSecuredAsync(TokenKey);
                // Besides blank text, the literal "null" also counts as no token. In both cases
                // the in-memory copy stays null, so the next call reads storage again.
                if (!string.IsNullOrWhiteSpace(loadedToken) && loadedToken != "null")
                {
                    _currentEltariaApiToken = JsonConvert.DeserializeObject<MobileToken>(loadedToken, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Utc });
                }
                else
                {
                    _currentEltariaApiToken = null;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                // A value that cannot be read or parsed is replaced with an empty string, so the
                // same failure does not repeat on the next load.
                await SaveToken(null);
            }

            return _currentEltariaApiToken;
        }


        private Task SaveToken(MobileToken token)
        {
            try
            {
                _currentEltariaApiToken = token;

                if (token == null)
                {
                    AppLogger.Instance.DebugLog("Token Reset");
                    return SaveSecuredAsync(TokenKey, "");
                }

                AppLogger.Instance.DebugLog("Token Saved");
                return SaveSecuredAsync(TokenKey, JsonConvert.SerializeObject(token));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return SaveSecuredAsync(TokenKey, "");
            }
        }

        #endregion

        #region Last used user identifier

        public Task SaveLastUsedUserIdentifier(string email)
        {
            try
            {
                // A blank or null identifier is ignored, which keeps the previously stored value.
                if (!string.IsNullOrWhiteSpace(email))
                {
                    return SaveSecuredAsync(LoginIdKey, email);
                }

                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Load last used user identifier
        /// </summary>
        /// <returns>Last used email</returns>
        public Task<string> LoadLastUsedUserIdentifier()
        {
            try
            {
                return LoadSecuredAsync(LoginIdKey);
            }
            catch
            {
                return Task.FromResult(string.Empty);
            }
        }
        
        #endregion
    }
}
