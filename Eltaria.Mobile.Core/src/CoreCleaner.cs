/*
 * Tears down session state, either for a sign-out or after an app update. Cleanup decides whether
 * the sign-in survives. With cleanToken it runs Sanitize, which sends disconnect orders, drops
 * user context and finally clears the stored auth token. Without it, only preferences are wiped.
 * In both cases channels, data caches and the image cache are cleared and awaited together, and
 * failures are logged rather than thrown to the caller.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using MvvmCross;

using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ChallengeMessageBus;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.SecureStorage;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Core.Services.SignalR;

namespace Eltaria.Mobile.Core
{
    /// <summary>
    /// Sanitize creates an instance only to act as the sender of the messages it publishes; the
    /// cleaning itself is static.
    /// </summary>
    public class CoreCleaner
    {
        public static async Task Cleanup(bool cleanToken, bool actionIsTriggeredByUser = true)
        {
            var tasks = new List<Task>();
            if (cleanToken)
            {
                // Sanitize runs synchronously up to its one await, the token write, so the user
                // context is already gone before channels and caches are cleared below; only that
                // write overlaps with them.
                tasks.Add(Sanitize(actionIsTriggeredByUser));
            }
            else
            {
                // Without cleanToken, preferences are cleared synchronously before the
                // asynchronous clearing starts, and the token and user context are left in place.
                PreferencesService.Instance.ClearAll();
            }

            try
            {
                tasks.Add(ChannelsService.Instance.ClearChannels());
                tasks.Add(CacheService.Instance.ClearAllCachesAsync());
                tasks.Add(XService.Instance.ImageCacheClient.ClearCache());

                

                // WhenAll lets every task run to completion even if one fails; the first failure
                // then surfaces here and is logged.
                await Task
                      .WhenAll(tasks)
                      .ConfigureAwait(false);
                
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Order matters here: disconnect orders are published first, user preferences are read
        /// before they are reset, and the secure-storage token is cleared last, after the API
        /// security context and the app instance.
        /// </summary>
        static async Task Sanitize(bool actionIsTriggeredByUser)
        {
            try
            {
                var requestCleaner = new CoreCleaner();

                // The SignalR disconnect order is sent only on iOS, while the notification hub
                // unregister order below is sent on every platform.
                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    EltariaMvxMessenger.Instance.Publish(
                        new SignalRConnectOrder(
                            requestCleaner,
                            SignalRConnectOrderType.Disconnect));
                }

                EltariaMvxMessenger.Instance.Publish(
                    new NotificationHubService.NotificationHubConnectOrder(
                        requestCleaner,
                        NotificationHubService.NotificationHubConnectOrderType.Unregister));


                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    // TryResolve leaves rootViewModel null when none is registered, hence the
                    // null-conditional call.
                    Mvx.IoCProvider.TryResolve(out RootViewModel rootViewModel);
                    rootViewModel?.UnsubscribeToMessages();
                    
                    XService.Instance.ExtensionManager.SharedValues = null;
                }

                CustomThemeService.Instance.ClearTheme();
                ExternalActivationService.Instance.CleanInvitationKey();
                // Only a user-initiated sign-out forgets the last user and company. ClearCgu reads
                // LastCompanyId before the next lines reset it, so moving the reset above it would
                // pass Guid.Empty instead.
                if (actionIsTriggeredByUser)
                {
                    PreferencesService.Instance.ClearCgu(PreferencesService.Instance.LastCompanyId);
                    PreferencesService.Instance.ShowInstagramHelpPopup = true;
                    PreferencesService.Instance.LastCompanyId = Guid.Empty;
                    PreferencesService.Instance.LastUserId = Guid.Empty;
                }

                EltariaApp.Instance.IsScreenShotAvailableForCurrentSession = false;

                EltariaApiSecurity.Instance.ClearContext();

                EltariaApp.Instance.CleanInstance();

                AppLogger.Instance.DebugLog("Instance cleaned");

                var tasks = new List<Task>()
                {
                    SecureStorageService.Instance.SetEltariaAuthToken(null)
                };

                await Task
                    .WhenAll(tasks)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
