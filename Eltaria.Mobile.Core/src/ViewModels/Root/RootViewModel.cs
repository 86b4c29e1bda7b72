/*
 * Acts as the app's root screen model. Initialization sets up the SignalR protocol and the
 * tracking context, and restores the stored auth token if none is in memory. DoShowMenu then opens
 * the child screens: on iOS it builds an ordered tab list and runs biometrics in DoShowMenu; on
 * Android it opens the menu and bottom navigation in the background and runs biometrics when the
 * view appears. Messenger subscriptions are made in the constructor and released in ViewDestroy.
 * The HTTP unauthorized handler is attached only between ViewAppearing and ViewDisappeared.
 * Fingerprint prompts and log-off are kept from overlapping by the shared fields
 * _isShowingFingerprintAuthentication, the static ShouldShowFingerprintUnlock and IsLoggingOff.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.DataObject.ApiClients;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Enums;
using static Eltaria.Mobile.Client.Events.HttpClientEvents;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Audio;
using Eltaria.Mobile.Core.Messenging.Loader;
using Eltaria.Mobile.Core.Messenging.Share;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Messenging.SignalR;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.PluginInterfaces;
using Eltaria.Mobile.Core.Services.Biometrics;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.SecureStorage;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.WhatsUp;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Leaderboard;
using Eltaria.Mobile.Core.ViewModels.Live;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Root.Menus;
using Eltaria.Mobile.Core.ViewModels.Update;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Root
{
    /// <summary>
    /// The base class's type argument is the nested Navigation class, so the parameter object
    /// handed to PrepareImpl is a RootViewModel.Navigation and is kept in Nav.
    /// </summary>
    public class RootViewModel : BaseViewModel<RootViewModel.Navigation>
    {
        /// <summary>
        /// Set only by OnReportUgcMessageReceived: true while the reported creation is neither
        /// cancelled nor completed, false otherwise; this class never reads it.
        /// </summary>
        public bool IsUploadingUgc { get; set; }
        /// <summary>
        /// Once true, InitIosTabBarMenu returns at once, so the iOS tab screens are navigated to at
        /// most once for this instance, even when DoShowMenu runs again after a company change,
        /// unless this public field is reset from outside.
        /// </summary>
        public bool IosTabAlreadySet;
        /// <summary>
        /// Static, so all instances share it; the constructor sets it to true, and both the
        /// permission prompt and the fingerprint prompt in CheckBiometrics are skipped while it is
        /// false.
        /// </summary>
        public static bool ShouldShowFingerprintUnlock { get; set; }

        #region OVERRIDES

        /// <summary>
        /// Returns InitializeLogic's task instead of awaiting it here; the framework awaits
        /// Initialize, so SignalR setup, tracking context and token restore finish before
        /// initialization completes.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewCreated()
        {
            base.ViewCreated();
        }

        /// <summary>
        /// Attaching the unauthorized handler here and detaching it in ViewDisappeared means forced
        /// disconnects are handled only while this view is visible.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            DoViewAppearing();
        }

        /// <summary>
        /// DoViewAppeared is async void, so the biometric check it may start runs after this
        /// override has already returned.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            DoViewAppeared();
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            DoViewDisappeared();
        }

        /// <summary>
        /// Releases the messenger subscriptions made in the constructor; without this the message
        /// handlers would keep firing for this instance.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            DoViewDestroy();
        }

        #endregion OVERRIDES

        #region COMMANDS

        /// <summary>
        /// Each getter builds a new command object on every read, so no command state is kept
        /// between reads.
        /// </summary>
        public IMvxAsyncCommand<bool> ShowMenuCommand => new MvxAsyncCommand<bool>(DoShowMenu);
        public IMvxAsyncCommand ShowHomeCommand => new MvxAsyncCommand(DoShowHome);
        public IMvxAsyncCommand GetLiveHeaderCommand => new MvxAsyncCommand(DoGetLiveHeader);
        public IMvxAsyncCommand PauseSignalRServiceCommand => new MvxAsyncCommand(DoPauseSignalRService);
        public IMvxAsyncCommand ResumeSignalRServiceCommand => new MvxAsyncCommand(DoResumeSignalRService);
        public IMvxAsyncCommand PauseNotificationServiceCommand => new MvxAsyncCommand(DoPauseNotificationService);
        public IMvxAsyncCommand ResumeNotificationServiceCommand => new MvxAsyncCommand(DoResumeNotificationService);
        public IMvxAsyncCommand PauseChatServiceCommand => new MvxAsyncCommand(DoPauseChatService);
        public IMvxAsyncCommand ResumeChatServiceCommand => new MvxAsyncCommand(DoResumeChatService);
        public IMvxAsyncCommand<MvxViewModel> OpenGlobalAudioPlayerDetailCommand => new MvxAsyncCommand<MvxViewModel>(DoOpenGlobalAudioPlayerDetail);

        #endregion COMMANDS

        #region VM PROPERTIES

        private bool _isBottomNavigationVisible;

        /// <summary>
        /// Starts true from the constructor; ToggleAdminDisplayMessage sets it to the inverse of
        /// admin display, and visibility messages cannot make it true while IsAdminDisplay is true.
        /// </summary>
        public bool IsBottomNavigationVisible
        {
            get { return _isBottomNavigationVisible; }
            set { SetProperty(ref _isBottomNavigationVisible, value); }
        }

        private bool _shouldDisplayInstagramLoader;

        /// <summary>
        /// Mirrors the ShouldDisplayLoader flag of the last InstagramSharePictureMessage.
        /// </summary>
        public bool ShouldDisplayInstagramLoader
        {
            get { return _shouldDisplayInstagramLoader; }
            set { SetProperty(ref _shouldDisplayInstagramLoader, value); }
        }

        private MvxMsgToast _toastMessage;

        /// <summary>
        /// Holds the last toast message received; on iOS the same message is also passed to the
        /// native toaster.
        /// </summary>
        public MvxMsgToast ToastMessage
        {
            get { return _toastMessage; }
            set { SetProperty(ref _toastMessage, value); }
        }

        private bool _isActivationLoading;

        /// <summary>
        /// Driven by external activation events and share-link loading messages; while true,
        /// DoViewDisappeared skips the iOS activation ping.
        /// </summary>
        public bool IsActivationLoading
        {
            get { return _isActivationLoading; }
            set { SetProperty(ref _isActivationLoading, value); }
        }

        private LiveHeaderViewModel _liveHeader;

        /// <summary>
        /// Set to null when the service returns no header; left unchanged when live event posts are
        /// disabled or company parameters are missing.
        /// </summary>
        public LiveHeaderViewModel LiveHeader
        {
            get { return _liveHeader; }
            set { SetProperty(ref _liveHeader, value); }
        }

        private bool _isAdminDisplay;

        /// <summary>
        /// Changes both the bottom navigation visibility and which tabs InitIosTabBarMenu adds: in
        /// admin display only Menu, Home and possibly Chat are queued.
        /// </summary>
        public bool IsAdminDisplay
        {
            get { return _isAdminDisplay; }
            set { SetProperty(ref _isAdminDisplay, value); }
        }

        private int _notificationCount;

        public int NotificationCount
        {
            get { return _notificationCount; }
            set { SetProperty(ref _notificationCount, value); }
        }

        private string _notificationText;

        public string NotificationText
        {
            get { return _notificationText; }
            set { SetProperty(ref _notificationText, value); }
        }

        private RootAudioDisplayItem _audioPlayerDisplayItem;

        /// <summary>
        /// Replaced by a new item on every global player state message instead of being changed in
        /// place, so bindings see a property change each time.
        /// </summary>
        public RootAudioDisplayItem AudioPlayerDisplayItem
        {
            get { return _audioPlayerDisplayItem; }
            set { SetProperty(ref _audioPlayerDisplayItem, value); }
        }

        private bool _isMediaPickerDisplay;

        /// <summary>
        /// When true, the next DoViewAppeared skips the Android biometric check and resets this
        /// flag to false.
        /// </summary>
        public bool IsMediaPickerDisplay
        {
            get { return _isMediaPickerDisplay; } 
            set { SetProperty(ref _isMediaPickerDisplay, value); }
        }

        #endregion VM PROPERTIES

        #region COMMAND METHODS

        /// <summary>
        /// The iOS branch is awaited, so the command completes after the tabs are set up and
        /// biometrics are checked. The Android branch is started with Task.Run and not awaited, so
        /// the command finishes before the menu screens open, and IsLoading and IsBusy are set from
        /// a thread-pool thread.
        /// </summary>
        private async Task DoShowMenu(bool isCompanyChanged = false)
        {
            // Need to refresh locale incase they changed the language in settings
            if (EltariaApp.Instance.CurrentUserProfile?.User?.UserSettings?.DefaultCulture != null && !String.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile.User.UserSettings.DefaultCulture))
            {
                // CultureInfo's constructor throws for a culture name .NET does not recognise,
                // which would end the command before any navigation.
                var locale = new System.Globalization.CultureInfo(EltariaApp.Instance.CurrentUserProfile.User.UserSettings.DefaultCulture);
                // Setting both defaults changes resource lookup (UI culture) and number and date
                // formatting (culture) for threads that have not set their own culture.
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = locale;
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = locale;
            }

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                await InitIosTabBarMenu();
                // Not awaited; the update check runs in the background while the biometric check
                // continues.
                ManageApplicationUpdate();
                // After a company change the biometric step is skipped entirely, and otherwise it
                // runs with shouldAskPermissionOnly true, so on iOS this path can only ask for
                // permission and never shows the fingerprint unlock.
                if (!isCompanyChanged)
                {
                    // do not re-throw fingerprint for ios, otherwise the bar tab is might apear automaticaly
                    await CheckBiometrics(true);
                }

                // The returned value, if any, is not awaited or used; the items load with the view
                // model's cancellation token.
                WhatsUpService.Instance.GetItems(CancellationToken);
            }
            else
            {
                Task.Run(async () =>
                {
                    // Busy flags cover only the two navigations; ManageApplicationUpdate starts
                    // its own background task and does not keep them set.
                    IsLoading = IsBusy = true;
                    var menuNavigation = NavigationService.Instance.Navigate<MenuViewModel>();
                    var bottomNavigation = NavigationService.Instance.Navigate<BottomNavigationViewModel>();
                    // Menu and bottom navigation start together and are awaited as a pair, so the
                    // busy flags are cleared only after both finish.
                    await Task.WhenAll(menuNavigation, bottomNavigation);
                    ManageApplicationUpdate();
                    IsLoading = IsBusy = false;
                });
            }
        }

        private async Task DoShowHome()
        {
            IsLoading = IsBusy = true;
            await NavigationService.Instance.Navigate<HomeViewModel>();
            IsLoading = IsBusy = false;
        }

        /// <summary>
        /// Builds an ordered list of navigation delegates and then starts them. With news feed and
        /// chat enabled and no admin display, the list is Newsfeed, Notifications, Menu; Chat is
        /// inserted at 1, giving 4 entries, so Home goes to 2: Newsfeed, Chat, Home, Notifications,
        /// Menu. With only the leaderboard, the list is Leaderboard, Notifications, Menu (3
        /// entries), so Home goes to 0.
        /// </summary>
        private async Task InitIosTabBarMenu()
        {
            if (IosTabAlreadySet)
            {
                return;
            }

            // The flag is set before the first await, so a second call made while the navigations
            // are still running returns at once.
            IosTabAlreadySet = true;

            var navQueue = new List<Func<Task>>();
            if (!IsAdminDisplay)
            {
                if (EltariaApp.Instance.CurrentCompanyParameters.IsNewsFeedEnabled)
                {
                    navQueue.Add(() => NavigationService.Instance.Navigate<NewsfeedViewModel>());
                }
                // The leaderboard tab is used only when chat is off, so Chat and Leaderboard never
                // both appear.
                if (EltariaApp.Instance.ShowLeaderboard && !EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled)
                {
                    navQueue.Add(() => NavigationService.Instance.Navigate<LeaderboardViewModel, LeaderboardViewModel.Nav>(new LeaderboardViewModel.Nav(true)));
                }
                navQueue.Add(() => NavigationService.Instance.Navigate<NotificationsViewModel>());
            }
            navQueue.Add(() => NavigationService.Instance.Navigate<MenuViewModel>());

            if (EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled)
            {
                // Chat follows Newsfeed when the news feed is on, since Newsfeed is then at index
                // 0; otherwise Chat is placed first.
                var chatPosition = EltariaApp.Instance.CurrentCompanyParameters.IsNewsFeedEnabled == true ? 1 : 0;
                navQueue.Insert(chatPosition, () =>
                    NavigationService.Instance.Navigate<ChatViewModel>());
            }
            // With four entries Home is placed at the middle of five; any other count puts Home
            // first. In admin display with chat on the list has 2 entries, so Home becomes index
            // 0.
            if (navQueue.Count == 4)
            {
                navQueue.Insert(2, () => NavigationService.Instance.Navigate<HomeViewModel>());
            }
            else
            {
                navQueue.Insert(0, () => NavigationService.Instance.Navigate<HomeViewModel>());
            }
            // Select is lazy; Task.WhenAll enumerates it, invoking each delegate in list order, so
            // the navigations start in that order and then run concurrently.
            var navTasks = navQueue.Select(t => t());
            await Task.WhenAll(navTasks);
        }

        /// <summary>
        /// Starts the update check on the thread pool and returns at once; no caller waits for it,
        /// so an exception inside it does not reach DoShowMenu.
        /// </summary>
        private void ManageApplicationUpdate()
        {
            Task.Run(async () =>
            {
                var updateResponse = await Task.Run(() => AppUpdateService.Instance.ProcessApplicationUpdateAsync(CancellationToken));
                // A null response or one without an available update leaves the user where they
                // are.
                if (updateResponse != null && updateResponse.UpdateAvailable)
                {
                    // ForceUpdate is passed through unchanged, so the update screen can tell a
                    // required update from an optional one.
                    var updateNav = new DeviceUpdateViewModel.Navigation
                    {
                        ForceUpdate = updateResponse.ForceUpdate
                    };

                    await NavigationService.Instance.Navigate<DeviceUpdateViewModel, DeviceUpdateViewModel.Navigation>(updateNav);
                }
            });
        }

        /// <summary>
        /// Exceptions from the service or from ToHeaderViewModel go to ManageViewModelException
        /// instead of out to the command or to the OnLiveStateChanged task.
        /// </summary>
        private async Task DoGetLiveHeader()
        {
            try
            {
                if (EltariaApp.Instance.CurrentCompanyParameters == null ||
                    !EltariaApp.Instance.CurrentCompanyParameters.IsLiveEventPostTypeEnabled)
                {
                    return;
                }
#pragma warning disable AvoidAwaitInAsyncExceptionBlock
                var liveHeader = await PostService.Instance.GetLiveHeader(CancellationToken);
                LiveHeader = liveHeader?.ToHeaderViewModel();
#pragma warning restore AvoidAwaitInAsyncExceptionBlock
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// The try/catch covers only exceptions thrown while Pause is called; a fault in the
        /// returned task still reaches whoever awaits it. The Resume variant below follows the same
        /// pattern.
        /// </summary>
        private Task DoPauseSignalRService()
        {
            try
            {
                return SignalRService.Instance.Pause();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.CompletedTask;
            }
        }

        private Task DoResumeSignalRService()
        {
            try
            {
                return SignalRService.Instance.Resume();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// The notification and chat pause and resume methods have no try/catch, so their failures
        /// reach the command directly.
        /// </summary>
        private Task DoPauseNotificationService()
        {
            return NotificationService.Instance.Pause();
        }

        private Task DoResumeNotificationService()
        {
            return NotificationService.Instance.Resume();
        }

        private Task DoPauseChatService()
        {
            return ChatService.Instance.Pause();
        }

        private Task DoResumeChatService()
        {
            return ChatService.Instance.Resume();
        }

        /// <summary>
        /// The calling view model is wrapped into the navigation parameter so the player detail
        /// screen receives its parent.
        /// </summary>
        private Task DoOpenGlobalAudioPlayerDetail(MvxViewModel parentVm)
        {
            var globalAudioPlayerDetailNavigation = new GlobalPlayerDetailViewModel.Navigation(parentVm);
            return NavigationService.Instance.Navigate<GlobalPlayerDetailViewModel, GlobalPlayerDetailViewModel.Navigation>(globalAudioPlayerDetailNavigation);
        }

        #endregion COMMAND METHODS

        #region PROPERTIES

        /// <summary>
        /// Guard against overlapping prompts: set before a permission or fingerprint prompt is
        /// awaited and cleared after it returns, so a second CheckBiometrics during a prompt skips
        /// both prompts.
        /// </summary>
        private bool _isShowingFingerprintAuthentication;

        #endregion PROPERTIES

        #region LIFECYCLE

        /// <summary>
        /// Null until PrepareImpl runs; CheckBiometrics treats a null Nav the same as a false
        /// HasJustLoggedInUsingFingerprint.
        /// </summary>
        public RootViewModel.Navigation Nav { get; set; }

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public RootViewModel()
        {
            // Subscriptions start in the constructor, before any view exists, so messages can
            // update this instance before it is shown.
            SubscribeToMessages();
            // Registers this instance in the IoC container so code resolving RootViewModel gets
            // this object.
            Mvx.IoCProvider.RegisterSingleton(this);
            IsBottomNavigationVisible = true;
            // Resets the shared static flag for every new root instance, turning fingerprint
            // prompts back on.
            ShouldShowFingerprintUnlock = true;
        }

        private void DoViewAppearing()
        {
            EltariaClient.Instance.OnHttpUnauthorizedEvent += OnHttpUnauthorizedEvent;
        }

        /// <summary>
        /// Only Android runs the full biometric check on appearance; iOS runs it from DoShowMenu.
        /// Returning from the media picker skips the check once and clears IsMediaPickerDisplay, so
        /// picking media does not trigger a fingerprint prompt.
        /// </summary>
        private async void DoViewAppeared()
        {
#pragma warning disable AvoidAwaitInAsyncExceptionBlock
            //Avoid full check because of android locking bug that make race condition with webrequest and broke the return flow (the app unlock state is based on the fact that you left the app).
            if (EltariaApp.Instance.CurrentDevice.IsDroid && !IsMediaPickerDisplay)
            {
                await CheckBiometrics();
            }
#pragma warning restore AvoidAwaitInAsyncExceptionBlock
            if (IsMediaPickerDisplay)
            {
                IsMediaPickerDisplay = !IsMediaPickerDisplay;
            }
        }

        /// <summary>
        /// Clearing HasJustLoggedInUsingFingerprint on disappearance means the next appearance can
        /// prompt for the fingerprint again.
        /// </summary>
        private void DoViewDisappeared()
        {
            EltariaClient.Instance.OnHttpUnauthorizedEvent -= OnHttpUnauthorizedEvent;
            if (Nav != null)
            {
                Nav.HasJustLoggedInUsingFingerprint = false;
            }

            if (EltariaApp.Instance.CurrentDevice.IsIos && !IsActivationLoading)
            {
                try
                {
                    // The iOS ping is started on the thread pool and its task is discarded, so
                    // disappearance does not wait for it.
                    var _ = Task.Run(() => ExternalActivationService.Instance.RootVmPing()).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    ManageViewModelException(ex);
                }
            }
        }

        private void DoViewDestroy()
        {
            UnsubscribeToMessages();
        }

        /// <summary>
        /// Steps run in order: SignalR protocol setup, then tracking context, then token restore.
        /// ConfigureAwait(false) lets the later steps continue off the UI thread.
        /// </summary>
        private async Task InitializeLogic()
        {
            await Task.Run(() => SignalRService.Instance.InitializeSignalProtocol()).ConfigureAwait(false);

            await Task.Run<ActionContextSdo>(() => TrackingService.Instance.SetActionContext()).ConfigureAwait(false);
            // The token is read from secure storage only when none is in memory, so a token
            // already present is never overwritten here.
            if (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken == null)
            {
                //app is closed and user has a token in memory
                var eltariaAuthToken = await Task.Run(() => SecureStorageService.Instance.GetEltariaAuthToken()).ConfigureAwait(false);
                EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = eltariaAuthToken;
            }
        }

        #endregion LIFECYCLE

        #region EVENTS

        /// <summary>
        /// Set to true by DoLogOffCommand and never reset in this class, so after the first forced
        /// disconnect later ones are neither logged nor acted on by this instance.
        /// </summary>
        public bool IsLoggingOff;
        /// <summary>
        /// async void event handler, so all exceptions are caught and logged here. A null event is
        /// ignored, a forced disconnect is logged and triggers log-off once, and any other
        /// unauthorized event is only logged with its method.
        /// </summary>
        private async void OnHttpUnauthorizedEvent(object sender, HttpUnauthorizedEvent httpUnauthorizedEvent)
        {
            try
            {
                if (httpUnauthorizedEvent != null && httpUnauthorizedEvent.ForceDisconnect)
                {
                    if (!IsLoggingOff)
                    {
                        AppLogger.Instance.TrackException(new Exception("HttpUnauthorizedEvent"), new Dictionary<string, string> { {"ForceDisconnect", "true"}, {"Method", httpUnauthorizedEvent.Method}});
                        await DoLogOffCommand();
                    }
                }
                else if (httpUnauthorizedEvent != null)
                {
                    AppLogger.Instance.TrackException(new Exception("HttpUnauthorizedEvent"), new Dictionary<string, string> { { "ForceDisconnect", "false" }, { "Method", httpUnauthorizedEvent.Method } });
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        #endregion EVENTS

        #region LOGIC GATES

        /// <summary>
        /// Pings the activation service first. If fingerprint permission was never asked, it asks
        /// for it whatever shouldAskPermissionOnly is. Otherwise, unless only permission was wanted
        /// or the user just logged in by fingerprint, it shows the fingerprint prompt.
        /// </summary>
        private async Task CheckBiometrics(bool shouldAskPermissionOnly = false)
        {
            try
            {
                await ExternalActivationService.Instance.RootVmPing(checkIfFullActivationNeeded: true);

                if (!PreferencesService.Instance.IsFingerprintPermissionAlreadyAsked)
                {
                    if (!_isShowingFingerprintAuthentication && ShouldShowFingerprintUnlock)
                    {
                        _isShowingFingerprintAuthentication = true;
                        await BiometricsService.Instance.AskForFingerprintPermission(null, typeof(RootViewModel));
                        _isShowingFingerprintAuthentication = false;
                    }
                }
                else
                    // Escape biometrics popup if it is not wanted.
                    if (!shouldAskPermissionOnly)
                    {
                        if (Nav == null || !Nav.HasJustLoggedInUsingFingerprint)
                        {
                            // The fingerprint popup is shown at most once every 5 minutes.
#pragma warning disable AvoidAwaitInAsyncExceptionBlock
                            if (!_isShowingFingerprintAuthentication && ShouldShowFingerprintUnlock && DateTime.UtcNow >= EltariaApp.Instance.LastAuthenticateWithFingerprintDisplayDateTime.AddMinutes(5))
#pragma warning restore AvoidAwaitInAsyncExceptionBlock
                            {
                                _isShowingFingerprintAuthentication = true;
                                await BiometricsService.Instance.AuthenticateWithFingerprint(null, typeof(RootViewModel));
                                // The timestamp is taken after the prompt returns, so the
                                // five-minute window starts when the prompt ends, not when it
                                // opens.
                                EltariaApp.Instance.LastAuthenticateWithFingerprintDisplayDateTime = DateTime.UtcNow;
                                _isShowingFingerprintAuthentication = false;
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// IsBusy is cleared even when a log-off is already running, and the view model is closed
        /// only after the log-off call completes.
        /// </summary>
        private async Task DoLogOffCommand()
        {
            IsBusy = true;
            
            if (!IsLoggingOff)
            {
                IsLoggingOff = true;
                await AuthenticationService.Instance.LogOff();
                await NavigationService.Instance.Close(this);
            }
            IsBusy = false;
        }

        #endregion LOGIC GATES

        #region MESSAGES CONFIGURATION

        /// <summary>
        /// Each token is written into its field by reference and must be kept there for
        /// UnsubscribeToMessages. Eight message types use SubscribeOnMainThread and five use
        /// Subscribe.
        /// </summary>
        private void SubscribeToMessages()
        {
            EltariaMvxMessenger.Instance.Subscribe<InstagramSharePictureMessage>(ref _instagramLoaderSubscription, OnInstagramLoaderRequested);
            EltariaMvxMessenger.Instance.Subscribe<ChangeBottomNavigationVisibilityMessage>(ref _bottomNavigationVisibilitySubscription, OnChangeBottomNavigationVisibility);
            EltariaMvxMessenger.Instance.Subscribe<ChangeIsBusyMessage>(ref _changeIsBusySubscription, OnChangeIsBusy);
            EltariaMvxMessenger.Instance.Subscribe<MvxMsgToast>(ref _toastMessageSubscription, ToastReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<MvxMsgProviderAuthorization>(ref _mvxProviderActionToken, OnProviderActionMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<MvxExternalActivationEvent>(ref _externalActivationEventToken, OnExternalActivationEventReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ViewPostMessage>(ref _viewPostToken, OnViewPostMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ToggleAdminDisplayMessage>(ref _toggleAdminDisplayToken, OnToggleAdminDisplayMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ReportUgcCreationProgressMessage>(ref _reportUgcToken, OnReportUgcMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<CompanyChangedMessage>(ref _companyChangedToken, OnCompanyChangedReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage, OnGlobalPlayerUpdatedReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ReportUgcShareLinkRetrieveMessage>(ref _loadShareLinkToken, OnLoadShareReceived);
            EltariaMvxMessenger.Instance.Subscribe<LiveStateChangedMessage>(ref _liveStateChangedToken, OnLiveStateChanged);
        }

        /// <summary>
        /// All thirteen unsubscriptions share one try block, so an exception on one skips the ones
        /// after it.
        /// </summary>
        public void UnsubscribeToMessages()
        {
            try
            {
                EltariaMvxMessenger.Instance.Unsubscribe<InstagramSharePictureMessage>(ref _instagramLoaderSubscription);
                EltariaMvxMessenger.Instance.Unsubscribe<ChangeBottomNavigationVisibilityMessage>(ref _bottomNavigationVisibilitySubscription);
                EltariaMvxMessenger.Instance.Unsubscribe<ChangeIsBusyMessage>(ref _changeIsBusySubscription);
                EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgToast>(ref _toastMessageSubscription);
                EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgProviderAuthorization>(ref _mvxProviderActionToken);
                EltariaMvxMessenger.Instance.Unsubscribe<MvxExternalActivationEvent>(ref _externalActivationEventToken);
                EltariaMvxMessenger.Instance.Unsubscribe<ViewPostMessage>(ref _viewPostToken);
                EltariaMvxMessenger.Instance.Unsubscribe<ToggleAdminDisplayMessage>(ref _toggleAdminDisplayToken);
                EltariaMvxMessenger.Instance.Unsubscribe<ReportUgcCreationProgressMessage>(ref _reportUgcToken);
                EltariaMvxMessenger.Instance.Unsubscribe<CompanyChangedMessage>(ref _companyChangedToken);
                EltariaMvxMessenger.Instance.Unsubscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage);
                EltariaMvxMessenger.Instance.Unsubscribe<ReportUgcShareLinkRetrieveMessage>(ref _loadShareLinkToken);
                EltariaMvxMessenger.Instance.Unsubscribe<LiveStateChangedMessage>(ref _liveStateChangedToken);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private void OnInstagramLoaderRequested(InstagramSharePictureMessage message)
        {
            try
            {
                ShouldDisplayInstagramLoader = message.ShouldDisplayLoader;
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(InstagramSharePictureMessage));
            }
        }

        private void OnChangeBottomNavigationVisibility(ChangeBottomNavigationVisibilityMessage message)
        {
            try
            {
                // Visibility from the message is masked by admin display: a message with IsVisible
                // true while IsAdminDisplay is true still hides the bar.
                IsBottomNavigationVisible = message.IsVisible && !IsAdminDisplay;
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(ChangeBottomNavigationVisibilityMessage));
            }
        }

        private void OnChangeIsBusy(ChangeIsBusyMessage message)
        {
            try
            {
                IsBusy = message.IsBusy;
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(ChangeIsBusyMessage));
            }
        }

        private void ToastReceived(MvxMsgToast message)
        {
            try
            {
                // The toast is stored for binding on every platform, and on iOS it is also
                // displayed natively.
                ToastMessage = message;
                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    // iOS needs the toast to be displayed natively
                    XService.Instance.ToasterClient.DisplayToast(message);
                }
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(MvxMsgToast));
            }
        }

        private void OnProviderActionMessageReceived(MvxMsgProviderAuthorization message)
        {
            // No try/catch here; handling and errors are left to AuthenticationHelper, with the
            // root location and this view model's cancellation token.
            AuthenticationHelper.Instance.OnProviderActionMessageReceived(ViewLocation.Root, message, CancellationToken);
        }

        private void OnExternalActivationEventReceived(MvxExternalActivationEvent externalActivationEvent)
        {
            try
            {
                // The same busy flag updates both IsActivationLoading and the IsBusy extension.
                IsActivationLoading = externalActivationEvent.IsBusy;
                this.IsBusy(externalActivationEvent.IsBusy);
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(MvxExternalActivationEvent));
            }
        }

        /// <summary>
        /// Acts only when the message carries a MailId: it records the notification click, loads
        /// the post, and opens its detail view, passing a callback that drives IsBusy. If no post
        /// is returned, nothing is opened.
        /// </summary>
        private async void OnViewPostMessageReceived(ViewPostMessage message)
        {
            try
            {
                if (message.ViewPostInfos.MailId != null)
                {
                    TrackingService.Instance.TrackNotifClickNewsContentItem((Guid)message.ViewPostInfos.MailId, message.ViewPostInfos.PostId);
                    var post = await PostService.Instance.GetByIdAsync(message.ViewPostInfos.PostId, CancellationToken);
                    if (post != null)
                    {
                        await PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(post.ToPostMoblockViewModel(null, typeof(RootViewModel)), new BookmarkViewModel(post)), isBusy => IsBusy = isBusy, false, CancellationToken);
                    }
                }
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(ViewPostMessage));
            }
        }

        private void OnToggleAdminDisplayMessageReceived(ToggleAdminDisplayMessage message)
        {
            try
            {
                // Admin display and bottom navigation are always set to opposite values.
                IsBottomNavigationVisible = !message.ShouldShowAdminDisplay;
                IsAdminDisplay = message.ShouldShowAdminDisplay;
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(ToggleAdminDisplayMessage));
            }
        }

        private void OnReportUgcMessageReceived(ReportUgcCreationProgressMessage message)
        {
            try
            {
                //We need to know if uploading event content or writing it. Some actions must be cancelled to avoid duplicate content.
                if (message.ReportViewModel != null)
                {
                    //Not uploading content anymore
                    if (message.ReportViewModel.IsCancelled || message.ReportViewModel.IsCompleted)
                    {
                        IsUploadingUgc = false;
                    }
                    else
                    {
                        //Event content uploading is in progress
                        IsUploadingUgc = true;
                    }
                }
                else
                {
                    //No content creation is in progress
                    IsUploadingUgc = false;
                }
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(ReportUgcCreationProgressMessage));
            }
        }

        /// <summary>
        /// The notification service resume is started on the thread pool and not awaited, so the
        /// message handler returns at once.
        /// </summary>
        private void OnCompanyChangedReceived(CompanyChangedMessage message)
        {
            try
            {
                // The notification service is resumed without waiting for the result
                var _ = Task.Run(async () => { await NotificationService.Instance.Resume().ConfigureAwait(false); });
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(CompanyChangedMessage));
            }
        }

        private void OnGlobalPlayerUpdatedReceived(GlobalPlayerStateUpdatedMessage message)
        {
            try
            {
                AudioPlayerDisplayItem = new RootAudioDisplayItem
                {
                    IsPlaying = message.IsPlaying,
                    ShouldBeDisplayed = message.ShouldBeDisplayed
                };
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(GlobalPlayerStateUpdatedMessage));
            }
        }

        private void OnLiveStateChanged(LiveStateChangedMessage message)
        {
            try
            {
                // The live header is reloaded on the thread pool, so LiveHeader is assigned from a
                // background thread.
                var _ = Task.Run(async () => { await DoGetLiveHeader(); });
                
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(LiveStateChangedMessage));
            }
        }

        private void OnLoadShareReceived(ReportUgcShareLinkRetrieveMessage message)
        {
            try
            {
                // A null message is ignored and leaves IsActivationLoading as it was.
                if (message != null)
                {
                    IsActivationLoading = message.StartLoading;
                }
            }
            catch (Exception ex)
            {
                ManageMessageReceivedException(ex, typeof(ReportUgcShareLinkRetrieveMessage));
            }
        }

        /// <summary>
        /// Logs the exception tagged with this class and the message type name, so failing handlers
        /// can be told apart.
        /// </summary>
        private void ManageMessageReceivedException(Exception e, Type messageType)
        {
            var dic = new Dictionary<string, string>
            {
                { "LOCATION", "RootViewModel" },
                { "MESSAGE TYPE", messageType.Name},
            };
            AppLogger.Instance.TrackException(e, dic);
        }

        #endregion MESSAGES CONFIGURATION

        #region SUBSCRIPTION TOKENS

        /// <summary>
        /// Subscription tokens filled by SubscribeToMessages and released by UnsubscribeToMessages;
        /// there is one field per message type, thirteen in all.
        /// </summary>
        private MvxSubscriptionToken _instagramLoaderSubscription;
        private MvxSubscriptionToken _bottomNavigationVisibilitySubscription;
        private MvxSubscriptionToken _changeIsBusySubscription;
        private MvxSubscriptionToken _toastMessageSubscription;
        private MvxSubscriptionToken _mvxProviderActionToken;
        private MvxSubscriptionToken _externalActivationEventToken;
        private MvxSubscriptionToken _viewPostToken;
        private MvxSubscriptionToken _toggleAdminDisplayToken;
        private MvxSubscriptionToken _reportUgcToken;
        private MvxSubscriptionToken _companyChangedToken;
        private MvxSubscriptionToken _globalPlayerStateUpdatedMessage;
        private MvxSubscriptionToken _liveStateChangedToken;
        private MvxSubscriptionToken _loadShareLinkToken;
        #endregion SUBSCRIPTION TOKENS

        #region NAV CLASS

        /// <summary>
        /// Navigation parameter for this view model; HasJustLoggedInUsingFingerprint suppresses the
        /// fingerprint prompt until the view next disappears.
        /// </summary>
        public class Navigation
        {
            public bool HasJustLoggedInUsingFingerprint { get; set; }
        }

        #endregion NAV CLASS
    }
}
