namespace Eltaria.Mobile.Core.Services.Authentication
{
    using Eltaria.Mobile.Common.Configuration;
    using Eltaria.Mobile.Common.Models.SocialNetworks;
    using Eltaria.Mobile.Common.Models;
    using Eltaria.Mobile.Common.Services;
    using Eltaria.Mobile.Core.ViewModels.Access;
    using Eltaria.DataObject.AuthAndRegister;
    using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
    using Newtonsoft.Json;
    using Services.SecureStorage;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    ///    A service that temporarily stores IAM login info
    ///    so that it can be re-used for rapid reconnection according
    ///    to IAM SSO specification
    /// </summary>
    public class RapidSSOService
    {
        #region Singleton

        public RapidSSOService()
        { }

        private static RapidSSOService _instance;
        private static readonly object Instancelock = new object();

        public static RapidSSOService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new RapidSSOService();
                        }
                    }
                }

                return _instance;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Set by RegisterProvider and kept only in memory until ValidateProviderAsync persists it.
        /// While it is non-null, TryRapidConnectionAsync does nothing.
        /// </summary>
        private ProviderInfos CurrentProvider { get; set; }

        #endregion

        #region private constants

        /// <summary>
        /// the key to retrieve the last valid oauth provider used during the last logged in session
        /// </summary>
        private const string ProviderCacheKey = "RapidSSOServiceProviderKey";

        #endregion

        #region private fields

        /// <summary>
        /// This flag is set to true if a provider is registered to be cached. OAuth validation takes some time.
        /// So until this moment we dont know if those provider information have to be cached or not. We
        /// need that info to cache them via ValidateProvider
        /// </summary>
        private bool WaitingValidation;
        #endregion

        /// <summary>
        /// Call this function each time a IAM provider is connected by the user within the app
        /// so that later, within a reconnection process, rapid SSO is performed for this
        /// provider
        /// </summary>
        /// <param name="provider">the provider info. Those data are captured before validation.
        /// Then the provider is cached or not when validation will be done (method ValidateProvider)</param>
        /// <param name="email">An email must be provided to be cached for rapid SSO as the reconnection uses the email to
        /// sign up.</param>
        public void RegisterProvider(KeyValuePair<AccessProviderTypeSdo, AuthorizationRequestUrlResponse> provider, string email)
        {
            // Unbranded builds and non-pro providers are never cached. Any earlier pending
            // provider is dropped, so a later validation saves nothing.
            if (!IsBranded || !provider.Key.IsProviderPro())
            {
                CurrentProvider = null;
                return;
            }

            // register this provider, but wait for validation before caching
            WaitingValidation = true;
            CurrentProvider = new ProviderInfos
            {
                Email = email,
                Provider = provider
            };
        }

        /// <summary>
        /// Validate the current provider and cache it for rapid SSO.
        /// </summary>
        public async Task ValidateProviderAsync()
        {
            // Nothing registered, or the registration was rejected, so there is nothing to save.
            if (CurrentProvider == null)
            {
                return;
            }
            try
            {
                // Cleared before the save. If the save throws, CurrentProvider stays set and still
                // blocks TryRapidConnectionAsync.
                WaitingValidation = false;
                // store the provider information
                await SecureStorageService.Instance.SaveSecuredAsync(ProviderCacheKey, JsonConvert.SerializeObject(CurrentProvider));
                // Clearing it lets TryRapidConnectionAsync run again.
                CurrentProvider = null;
            }
            catch (Exception ex)
            {
                // Storage failures are logged and swallowed; callers never see them.
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Proceed rapid connection with the last valid provider cached in the local storage
        /// </summary>
        public async Task TryRapidConnectionAsync()
        {
            // Skip while a sign-in is registered or awaiting validation, so a cached provider is
            // never replayed over one in progress.
            if (!IsBranded || CurrentProvider != null || WaitingValidation)
            {
                return;
            }

            try
            {
                // get the provider info
                var value = await SecureStorageService.Instance.LoadSecuredAsync(ProviderCacheKey);
                // LogOff writes an empty string, so empty means no cached provider.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                var providerInfos = JsonConvert.DeserializeObject<ProviderInfos>(value);
                // Re-checked on load, so only a pro provider is replayed, with its cached email
                // and CheckEmailConnection mode.
                if (providerInfos == null || !providerInfos.Provider.Key.IsProviderPro())
                {
                    return;
                }

                // repeat authentication
                await
                    AuthenticationHelper.Instance.ProcessSsoProvider(
                        ViewLocation.AccessLogin,
                        providerInfos.Provider,
                        SocialAuthorizationMode.CheckEmailConnection,
                        providerInfos.Email);
            }
            catch (Exception ex)
            {
                // Malformed cached JSON or a failing sign-in is logged and swallowed here.
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Ensure the cached SSO provider information are deleted. This method
        /// must be called each time the user logged off this device.
        /// </summary>
        public Task LogOff()
        {
            if (!IsBranded)
            {
                return Task.CompletedTask;
            }
            // Overwrites with an empty string instead of deleting. The in-memory CurrentProvider
            // and WaitingValidation are left as they are.
            return SecureStorageService.Instance.SaveSecuredAsync(ProviderCacheKey, "");
        }

        /// <summary>
        /// Branded means ApiKeys.MobileAppGuid is not Guid.Empty; unbranded builds never cache or
        /// replay a provider.
        /// </summary>
        private bool IsBranded => ApiKeys.MobileAppGuid != Guid.Empty;

        #region nested class
        /// <summary>
        /// Stored as Newtonsoft JSON. Renaming these properties stops entries that are already
        /// cached from filling them.
        /// </summary>
        private class ProviderInfos
        {
            public string Email { get; set; }
            public KeyValuePair<AccessProviderTypeSdo, AuthorizationRequestUrlResponse> Provider { get; set; }
        }
        #endregion
    }
}
