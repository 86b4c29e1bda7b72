/*
 * Handles a tap on a notification toast while the user is signed in. It parses the message into
 * toast info and switches the current company if the toast belongs to another one. It then reloads
 * notifications, marks the target notification read, fills vote placeholders and shows its detail.
 * MvxExternalActivationEvent is published true once parsing succeeds and false on every later
 * exit, so listeners see each activation opened and closed. Separately, the constructor subscribes
 * to iOS refresh messages; each one cancels the previous refresh's token source and starts a new
 * notification reload. The token source field is shared between these refreshes.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Extensions.Security;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Models.Enums;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Biometrics;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.CoreApp;
using Eltaria.Mobile.Core.Services.InternalNotification;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.WhatsUp;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.DataObject.Notifications;

namespace Eltaria.Mobile.Core.Services.ExternalActivation.Handlers
{
    internal class ToastActivationHandler : ExternalActivationHandler
    {
        #region Fields

        /// <summary>
        /// Filled through the ref argument of the subscribe call in the constructor.
        /// </summary>
        private readonly MvxSubscriptionToken _refreshIosNotifToken;
        /// <summary>
        /// Replaced on each refresh that cancels the previous one, so it cannot be readonly.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Stops CheckBiometrics from starting a second prompt while one is still being awaited.
        /// </summary>
        private bool _isShowingFingerprintAuthentication;

        #endregion Fields

        #region Constructors

        public ToastActivationHandler()
        {
            // The handler runs on a thread-pool thread, and the lambda awaits the refresh so its
            // exceptions reach that method's own catch.
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<IosRefreshNotifsMessage>(ref _refreshIosNotifToken, async m => await OnIosRefreshNotifsMessageReceived(m));
            _cancellationTokenSource = new CancellationTokenSource();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Does nothing while signed out. A true activation event is published before any work, and
        /// a false one before showing the detail, when nothing is shown, or after an exception.
        /// </summary>
        public async override Task Process(string message, CancellationToken ct)
        {
            if (!EltariaApiSecurity.Instance.IsUserConnected())
            {
                return;
            }
            try
            {
                var toastInfo = ExternalActivationUtils.GetToastInfo(message, EltariaApp.Instance.CurrentDevice.IsIos);
                // These early returns happen before any activation event is published, so no
                // closing false event is needed.
                if (toastInfo == null || toastInfo.NotifId == default || toastInfo.Company == null)
                {
                    return;
                }

                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, true));
                // When the toast's company differs from the current one, the switch happens before
                // the notification calls below.
                if (toastInfo.Company?.Id != EltariaApp.Instance.CurrentCompany.Id)
                {
                    // A displayed WhatsUp popup with must-read content blocks the switch; the
                    // activation closes with a false event and nothing is shown.
                    if (WhatsUpService.Instance.IsDisplayingWhatsUpPopup && WhatsUpService.Instance.HasMustRead)
                    {
                        EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                        return;
                    }

                    var isCompanyChanged = await UserContextService.Instance.ChangeCompany(toastInfo.Company);
                    // Refresh and company-changed messages go out only when ChangeCompany reports
                    // a change; if it returns false, processing still continues to load the
                    // notification.
                    if (isCompanyChanged)
                    {
                        var mvxMsgRefreshMainTimeline = new MvxMsgRefreshData(this, ViewLocation.ChangeCompany);
                        EltariaMvxMessenger.Instance.Publish(mvxMsgRefreshMainTimeline);
                        var msg = new CompanyChangedMessage(this);
                        EltariaMvxMessenger.Instance.Publish(msg);
                    }
                }

                TrackingService.Instance.TrackNotifClickToast(toastInfo.NotifId);
                // Waits until the cache-then-API observable completes, keeping its last value,
                // before the single notification is fetched.
                await NotificationService.Instance.GetAll(ct, false, Common.Models.Cache.GetRequestReturnMode.CacheThenAPI)?.LastOrDefaultAsync()?.GetAwaiter();
                var notification = await NotificationService.Instance.GetNotificationAsync(toastInfo.NotifId, ct, true);

                if(notification != null)
                {
                    // Marked read before display; on Android the badge for the now-current company
                    // is also decremented.
                    await NotificationService.Instance.SetReadAsync(notification);

                    if (EltariaApp.Instance.CurrentDevice.IsDroid)
                    {
                        XService.Instance.BadgeIconClient.DecrementNotificationBadge(EltariaApp.Instance.CurrentCompany.Id);
                    }

                    // For vote prompts, placeholders are filled from metadata: a parsable
                    // smc_vote_date replaces %%VoteDate%% with local time in the culture's short
                    // date-and-time format ("g"), and an unparsable one leaves the placeholder as
                    // it is.
                    if(notification.TypeNotif == Notification.NotificationType.PromptForVote)
                    {
                        if(notification.Metadatas != null && notification.Metadatas.ContainsKey("smc_vote_date"))
                        {
                            if(DateTime.TryParse(notification.Metadatas["smc_vote_date"], out var voteDate))
                            {
                                notification.Content = notification.Content.Replace("%%VoteDate%%", voteDate.ToLocalTime().ToString("g"));
                            }
                        }
                        // A missing or empty title leaves %%PropositionTitle%% in the content.
                        if(notification.Metadatas != null && notification.Metadatas.ContainsKey("smc_proposition_title"))
                        {
                            var propositionTitle = notification.Metadatas["smc_proposition_title"];
                            if(!string.IsNullOrEmpty(propositionTitle))
                            {
                                notification.Content = notification.Content.Replace("%%PropositionTitle%%", propositionTitle);
                            }
                        }
                    }

                    // The false event is published before ShowDetail is awaited, so listeners are
                    // not held until the detail closes.
                    EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                    await NotificationDetailService.Instance.ShowDetail(notification, ct);
                }
                else
                {
                    EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including cancellation through ct, is logged and closes the
                // activation with a false event; nothing is rethrown.
                AppLogger.Instance.TrackException(ex);
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
            }
        }

        /// <summary>
        /// Static, so it is shared by every handler instance; CheckBiometrics prompts only while it
        /// is true.
        /// </summary>
        public static bool ShouldShowFingerprintUnlock { get; set; }

        /// <summary>
        /// Asks for fingerprint permission if it was never asked, otherwise re-authenticates at
        /// most every 5 minutes. For example, a prompt 3 minutes after the last one is skipped,
        /// while one 5 or more minutes later is shown and resets the timestamp.
        /// shouldAskPermissionOnly skips the authentication branch. The finally block publishes a
        /// false event and shows the detail on every path, including after an exception.
        /// </summary>
        private async Task CheckBiometrics(NotificationExtended notification, CancellationToken ct, bool shouldAskPermissionOnly = false)
        {
            try
            {
                if (!PreferencesService.Instance.IsFingerprintPermissionAlreadyAsked)
                {
                    if (!_isShowingFingerprintAuthentication && ShouldShowFingerprintUnlock)
                    {
                        _isShowingFingerprintAuthentication = true;
                        // The return below still runs the finally block, so the detail is shown
                        // after the permission request.
                        await BiometricsService.Instance.AskForFingerprintPermission(null, typeof(ToastActivationHandler));
                        _isShowingFingerprintAuthentication = false;
                        return;
                    }
                }
                else if (!shouldAskPermissionOnly && !_isShowingFingerprintAuthentication && ShouldShowFingerprintUnlock && (DateTime.UtcNow >= EltariaApp.Instance.LastAuthenticateWithFingerprintDisplayDateTime.AddMinutes(5)))
                {
                    _isShowingFingerprintAuthentication = true;
                    await BiometricsService.Instance.AuthenticateWithFingerprint(null, typeof(ToastActivationHandler));
                    // The timestamp moves forward only after authentication completes.
                    EltariaApp.Instance.LastAuthenticateWithFingerprintDisplayDateTime = DateTime.UtcNow;
                    _isShowingFingerprintAuthentication = false;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
            finally
            {
                EltariaMvxMessenger.Instance.Publish(new MvxExternalActivationEvent(this, false));
                await NotificationDetailService.Instance.ShowDetail(notification, ct);
            }
        }

        /// <summary>
        /// Reloads notifications when signed in; errors are only logged.
        /// </summary>
        private async Task OnIosRefreshNotifsMessageReceived(IosRefreshNotifsMessage message)
        {
            try
            {
                if (EltariaApiSecurity.Instance.IsUserConnected())
                {
                    if (!_cancellationTokenSource.IsCancellationRequested)
                    {
                        var ct = _cancellationTokenSource.Token;
                        // A token from a CancellationTokenSource can always be cancelled, so an
                        // uncancelled source is cancelled here and replaced, stopping the earlier
                        // refresh.
                        if (ct.CanBeCanceled)
                        {
                            _cancellationTokenSource.Cancel();
                            _cancellationTokenSource = new CancellationTokenSource();
                        }
                    }

                    // Reads the field after any replacement, so this refresh uses the new token
                    // that a later message will cancel.
                    await NotificationService.Instance.GetAll(_cancellationTokenSource.Token, false, Common.Models.Cache.GetRequestReturnMode.CacheThenAPI)?.LastOrDefaultAsync()?.GetAwaiter();
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        #endregion Methods
    }
}
