/*
 * Picks the first screen at launch. MvvmCross calls NavigateToFirstViewModel, which sends the user
 * to AccessHomeViewModel when there is no token, no loaded user profile or user, an expired token,
 * or an inactive configuration. Each of those three exits first runs Cleanup(true). Only when all
 * checks pass does it start SignalR and open RootViewModel.
 */
using System.Threading.Tasks;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Root;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Services.Preferences;
using System;
using System.Collections.Generic;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.SecureStorage;

namespace Renlaro.Eltaria.Mobile.Droid
{
    public class AndroidAppStart : MvxAppStart
    {
        public AndroidAppStart(IMvxApplication application, IMvxNavigationService navigationService)
            : base(application, navigationService) {
        }

        protected override async Task NavigateToFirstViewModel(object hint = null) {
            // The null checks come first, so the IsValid read below never meets a null token or
            // profile.
            if (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken == null ||
                    EltariaApp.Instance.CurrentUserProfile == null || EltariaApp.Instance.CurrentUserProfile.User == null ) {
                await Cleanup(true);
                await NavigationService.Navigate<AccessHomeViewModel>();
                return;
            }
            if (!EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.IsValid) {
                // The event is tracked before Cleanup, because Cleanup calls ClearContext on the
                // same security instance that holds the token read here. The expiry uses the
                // sortable "s" format. The ids come from PreferencesService.
                AppLogger.Instance.TrackEvent("Expired Token",
                    new Dictionary<string, string> {
                        {"Expiration", EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("s")},
                        {"LastCompanyId", PreferencesService.Instance.LastCompanyId.ToString()},
                        {"LastPermalink", PreferencesService.Instance.LastPermalink},
                        {"LastUserId", PreferencesService.Instance.LastUserId.ToString()},
                    }
                );
                await Cleanup(true);
                await NavigationService.Navigate<AccessHomeViewModel>();
                return;
            }
            // Reached only with a valid token and a loaded user. An inactive configuration still
            // ends the session and shows the access screen.
            if (!EltariaApp.Instance.Configuration.IsActive ) {
                await Cleanup(true);
                await NavigationService.Navigate<AccessHomeViewModel>();
                return;
            }
            // SignalR is started only on this path, after every check has passed.
            SignalRService.Initialize();
            await NavigationService.Navigate<RootViewModel>();
        }

        /// <summary>
        /// With cleanToken, the in-memory security context and app instance are cleared
        /// synchronously, and writing a null token to secure storage is queued. The cache clear is
        /// queued either way. WhenAll runs the queued tasks together and rethrows if any of them
        /// fails. ConfigureAwait(false) is fine here because no code follows the await.
        /// </summary>
        private async Task Cleanup(bool cleanToken = false)
        {
            var cleanupTasks = new List<Task>();
            if (cleanToken) {
                EltariaApiSecurity.Instance.ClearContext();               
                EltariaApp.Instance.CleanInstance();
                cleanupTasks.Add(SecureStorageService.Instance.SetEltariaAuthToken(null));
            }
            cleanupTasks.Add(CacheService.Instance.ClearAllCachesAsync());
            await Task.WhenAll(cleanupTasks).ConfigureAwait(false);
        }
    }
}
