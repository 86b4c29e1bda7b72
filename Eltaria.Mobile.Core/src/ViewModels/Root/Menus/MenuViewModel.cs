/*
 * Drives the app's side menu. It builds a header that summarises the signed-in user, plus two sets
 * of entries, regular and admin. On iOS these are grouped collections; on other platforms they are
 * keyed dictionaries. Each entry is bound to one of the navigation or action commands declared
 * here. Initialize checks the app configuration, loads the wall-of-fame summary and managed menu
 * entries, builds the menus and then loads the user's other companies. Messenger subscriptions,
 * opened in the constructor and closed in ViewDestroy, rebuild the header or menus when the
 * company, profile, rank or admin mode changes, and sign the user out on a logout message.
 * Challenge push events rerun CheckChallengesStatus, which fetches challenges, joins their SignalR
 * groups and updates the challenge entry that DoShowChallenges later reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Challenge;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Competition;
using Eltaria.DataObject.Menus;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SignalR;
using Eltaria.Mobile.Core.Messenging.Ui;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Challenges;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Menu;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Security;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.Services.WhatsUp;
using Eltaria.Mobile.Core.Services.WoF;
using Eltaria.Mobile.Core.ViewModels.About;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminAlerts;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminInvitations;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminMembers;
using Eltaria.Mobile.Core.ViewModels.Badges;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Calendar;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Core.ViewModels.DocumentRepository;
using Eltaria.Mobile.Core.ViewModels.Forest;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Eltaria.Mobile.Core.ViewModels.Leaderboard;
using Eltaria.Mobile.Core.ViewModels.Members;
using Eltaria.Mobile.Core.ViewModels.MyApps;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.SocialActivity;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Settings;
using Eltaria.Mobile.Core.ViewModels.SMC;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.UserRequest;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Root.Menus
{
    /// <summary>
    /// Holds mutable state shared between handlers that run on thread-pool threads and UI-bound
    /// properties. The challenge responses cached here are written by CheckChallengesStatus and
    /// read by DoShowChallenges and the challenge push handlers.
    /// </summary>
    public class MenuViewModel : BaseViewModel
    {
        #region Backing fields

        /// <summary>
        /// Set instead of rebuilding the header when a profile change arrives on a non-Android
        /// device; DoViewAppeared consumes it and clears it.
        /// </summary>
        private bool _shouldRefreshHeader;
        /// <summary>
        /// Tracks whether the admin menu is currently shown; OnToggleAdminDisplayMessageReceived
        /// compares incoming requests against it so it only reconfigures the header on a real
        /// switch.
        /// </summary>
        private bool _isAdminDisplay;
        private MenuHeaderViewModel _menuHeader;

        /// <summary>
        /// Flat entry dictionaries used on non-iOS devices; keys are fixed strings such as
        /// "MenuEntryChallenges".
        /// </summary>
        private IDictionary<string, MenuEntryViewModel> _menuEntries;
        private IDictionary<string, MenuEntryViewModel> _adminMenuEntries;

        /// <summary>
        /// Grouped entry collections used on iOS; each group owns its own keyed entries.
        /// </summary>
        private ObservableCollection<MenuGroupViewModel> _menuEntriesGroups;
        private ObservableCollection<MenuGroupViewModel> _adminMenuEntriesGroups;

        /// <summary>
        /// The user's companies other than the current one, as filtered by LoadCompanies.
        /// </summary>
        private List<Company> _companies;

        /// <summary>
        /// Raised after a successful quick company switch.
        /// </summary>
        private bool _companyHasChanged;

        #endregion


        #region MessagingCenter

        /// <summary>
        /// Tokens for the five messenger subscriptions opened in SubscribeMessages; the rank token
        /// is managed separately by the view appear/disappear handlers.
        /// </summary>
        private MvxSubscriptionToken _companyChangedSubscriptionToken;
        private MvxSubscriptionToken _userProfiledChangedSubscriptionToken;
        private MvxSubscriptionToken _toggleAdminDisplayToken;
        private MvxSubscriptionToken _checkChallengeStatusToken;
        private MvxSubscriptionToken _logoutToken;
        /// <summary>
        /// Subscribed on each appearance and, on Android only, released on disappearance.
        /// </summary>
        private MvxSubscriptionToken _userRankChangedToken;

        #endregion

        #region Vars

        /// <summary>
        /// Last page of current challenges fetched by CheckChallengesStatus; ChallengesHelper adds
        /// and removes items in it and the upcoming response when challenges start or end.
        /// </summary>
        private UserChallengeListResponse _currentChallengesResponse;

        private UserChallengeListResponse _upcomingChallengesResponse;
        /// <summary>
        /// Id of the first current challenge, or failing that the first upcoming one; null when
        /// neither list has items.
        /// </summary>
        private Guid? _challengeIdToDisplay;

        /// <summary>
        /// Filled by InitData; its WofCount decides which wall-of-fame screen DoShowWofBadges
        /// opens.
        /// </summary>
        private Eltaria.DataObject.WallOfFame.WallOfFameDataSummarySdo _wofSummary;
        /// <summary>
        /// Server-managed menu configuration; ContextExtensions reads it to decide the visibility
        /// of the admin entry, the wall-of-fame entry and each admin entry.
        /// </summary>
        private List<MobileMenuEntrySdo> _managedMenuEntries;
        /// <summary>
        /// Menu label for the wall of fame: the summary's MenuTitle when it is non-empty, otherwise
        /// the default string.
        /// </summary>
        private string _wofMenuTitle;
        
        

        #endregion
        #region Commands

        /// <summary>
        /// Every command getter below returns a new MvxAsyncCommand on each read, so no command
        /// object carries execution state between reads. Menu entries keep the instance that was
        /// read when they were built.
        /// </summary>
        public IMvxAsyncCommand<Type> ShowHomeCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowHome);
        }
        
        public IMvxAsyncCommand<Type> ShowLeaderboardCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowLeaderboard);
        }
        
        public IMvxAsyncCommand<Type> ShowMySocialActivityCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowMySocialActivity);
        }
        
        public IMvxAsyncCommand<Type> ShowMyTreesCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowMyTrees);
        }
        
        public IMvxAsyncCommand<Type> ShowBadgesCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowBadges);
        }
        
        public IMvxAsyncCommand<Type> ShowWofBadgesCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowWofBadges);
        }

        public IMvxAsyncCommand<Type> ShowChallengesCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowChallenges);
        }
        
        public IMvxAsyncCommand<Type> ShowSMCCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowSMC);
        }

        public IMvxAsyncCommand<Type> ShowMyAppsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowMyApps);
        }
        public IMvxAsyncCommand<Type> ShowMembersCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowMembers);
        }

        public IMvxAsyncCommand<Type> ShowChatCommand 
        {
            get => new MvxAsyncCommand<Type>(DoShowChat);
        }
        
        public IMvxAsyncCommand<Type> ShowInvitationsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowInvitations);
        }
        public IMvxAsyncCommand<Type> ShowCompetitionCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowCompetition);
        }

        public IMvxAsyncCommand<Type> ShowMyContentsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowMyContents);
        }
        
        public IMvxAsyncCommand<Type> ShowMyRequestsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowMyRequests);
        }

        public IMvxAsyncCommand<Type> ShowNewsfeedCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowNewsfeed);
        }
        
        public IMvxAsyncCommand<Type> ShowAdminContentCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowAdminContent);
        }
        
        /// <summary>
        /// Takes the post id rather than a Type; OnToggleAdminDisplayMessageReceived runs it to
        /// open moderation on a specific post.
        /// </summary>
        public IMvxAsyncCommand<Guid> DoShowAdminContentAndOpenPostCommand
        {
            get => new MvxAsyncCommand<Guid>(DoShowAdminContentAndOpenPost);
        }
        
        public IMvxAsyncCommand<Type> ShowAdminDashboardCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowAdminDashboard);
        }
        
        public IMvxAsyncCommand<Type> ShowAlertsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowAlerts);
        }
        
        public IMvxAsyncCommand<Type> ShowNotificationsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowNotifications);
        }
        
        public IMvxAsyncCommand<Type> ShowNotificationsSettingsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowNotificationsSettings);
        }

        public IMvxAsyncCommand<Type> ShowUserProfileCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowUserProfile);
        }

        public IMvxAsyncCommand<Type> ShowSettingsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowSettings);
        }

        public IMvxAsyncCommand<Type> ShowAboutCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowAbout);
        }

        public IMvxAsyncCommand<Type> SignOutCommand
        {
            get => new MvxAsyncCommand<Type>(DoSignOut);
        }

        /// <summary>
        /// Bound to the company quick-switch list with the company the user picked.
        /// </summary>
        public IMvxAsyncCommand<Company> QuickChangeChangeCompanyCommand
        {
            get => new MvxAsyncCommand<Company>(DoQuickChangeChangeCompany);
        }
        
        public IMvxAsyncCommand<Type> ShowAdminDisplayCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowAdminDisplay);
        }
        
        public IMvxAsyncCommand<Type> HideAdminDisplayCommand
        {
            get => new MvxAsyncCommand<Type>(DoHideAdminDisplay);
        }
        
        public IMvxAsyncCommand<Type> ShowAdminMembersCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowAdminMembers);
        }
        
        public IMvxAsyncCommand<Type> ShowAdminInvitationsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowAdminInvitations);
        }

        public IMvxAsyncCommand<Type> ShowDocumentRepositoryCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowDocumentRepository);
        }
        
        public IMvxAsyncCommand<Type> SendMailToCommand
        {
            get => new MvxAsyncCommand<Type>(DoSendMailToCommand);
        }
        
        public IMvxAsyncCommand<Type> ShowEventsCommand
        {
            get => new MvxAsyncCommand<Type>(DoShowEventsCommand);
        }


        #endregion

        #region Properties

        /// <summary>
        /// Deferred-refresh flag for the header, set on non-Android devices when the profile
        /// changes while the view may not be visible.
        /// </summary>
        public bool ShouldRefreshHeader
        {
            set => SetProperty(ref _shouldRefreshHeader, value);
            get => _shouldRefreshHeader;
        }
        
        public bool IsAdminDisplay
        {
            set => SetProperty(ref _isAdminDisplay, value);
            get => _isAdminDisplay;
        }
        
        public MenuHeaderViewModel MenuHeader
        {
            get => _menuHeader;
            set => SetProperty(ref _menuHeader, value);
        }

        public IDictionary<string, MenuEntryViewModel> MenuEntries
        {
            get => _menuEntries;
            set => SetProperty(ref _menuEntries, value);
        }
        
        public IDictionary<string, MenuEntryViewModel> AdminMenuEntries
        {
            get => _adminMenuEntries;
            set => SetProperty(ref _adminMenuEntries, value);
        }
        
        public ObservableCollection<MenuGroupViewModel> MenuEntriesGroups
        {
            get => _menuEntriesGroups;
            set => SetProperty(ref _menuEntriesGroups, value);
        }
        
        public ObservableCollection<MenuGroupViewModel> AdminMenuEntriesGroups
        {
            get => _adminMenuEntriesGroups;
            set => SetProperty(ref _adminMenuEntriesGroups, value);
        }
        

        public List<Company> Companies
        {
            get => _companies;
            set => SetProperty(ref _companies, value);
        }

        /// <summary>
        /// The explicit RaisePropertyChanged runs whatever SetProperty returns, so listeners are
        /// notified even when the value was already the same.
        /// </summary>
        public bool CompanyHasChanged
        {
            get => _companyHasChanged;
            set
            {
                SetProperty(ref _companyHasChanged, value);
                RaisePropertyChanged(nameof(CompanyHasChanged));
            }
        }

        #endregion

        #region Commands Logic

        /// <summary>
        /// viewModelFromType is null for sign-outs the app starts on its own and non-null when a
        /// menu entry invokes the command. The steps run in this order: cancel content creation,
        /// log off, clear security state, close the root screen, ping external activation, then
        /// publish LogOffMessage.
        /// </summary>
        private async Task DoSignOut(Type viewModelFromType)
        {
            IsBusy = true;

            // Failures while cancelling an in-progress content upload are swallowed, so sign-out
            // always continues to the log-off steps.
            try
            {
                if (UgcService.Instance.UgcCreationCancellationTokenSource != null)
                {
                    UgcService.Instance.UgcCreationCancellationTokenSource.Cancel();
                    GC.Collect();
                }
            }
            catch
            {
            }

            // First we remove current RootViewModel
            Mvx.IoCProvider.TryResolve<RootViewModel>(out var rootVm);
            if (rootVm != null)
            {
                // Marks the root screen busy so it shows activity while log-off runs, before it is
                // closed below.
                rootVm.IsBusy = true;
            }

            // The menu's entry passes the screen it is tapped from: the user's own sign-out. The
            // sign-outs the app decides (no token, app inactive, logout message) pass none.
            await AuthenticationService.Instance.LogOff(actionIsTriggeredByUser: viewModelFromType != null);

            // Runs after the server log-off so the security state is cleared only once LogOff has
            // returned.
            SecurityService.Instance.SignOut();

            if (rootVm != null)
            {
                // The root screen is closed only if it was resolved from the IoC container;
                // otherwise sign-out goes on without closing anything.
                await NavigationService.Instance.Close(rootVm);
            }

            try
            {
                // A failure here is logged through ManageViewModelException and does not stop the
                // LogOffMessage from being published.
                await ExternalActivationService.Instance.RootVmPing(false);
            }
            catch (Exception exception)
            {
                ManageViewModelException(exception);
            }
            // Publishes LogOffMessage, a different type from the LogoutMessage this view model
            // subscribes to.
            EltariaMvxMessenger.Instance.Publish(new LogOffMessage(this));

            IsBusy = false;
        }

        /// <summary>
        /// Switches the active company from the quick-change list. Offline it returns at once
        /// without showing any busy state. Picking the company that is already current only clears
        /// the busy flags.
        /// </summary>
        private async Task DoQuickChangeChangeCompany(Company company)
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                return;
            }

            IsLoading = true;
            MvxViewModelExtensions.IsBusy(this, true);
            
            try
            {
                // Compares ids, so a different Company instance with the current company's id also
                // counts as no change.
                if (EltariaApp.Instance.CurrentCompany != null && EltariaApp.Instance.CurrentCompany.Id == company.Id)
                {
                    IsLoading = false;
                    MvxViewModelExtensions.IsBusy(this, false);
                    return;
                }

                // When ChangeCompany returns false, nothing is refreshed and the method falls
                // through to clear the busy flags.
                if (await UserContextService.Instance.ChangeCompany(company))
                {
                    if (UgcService.Instance.UgcCreationCancellationTokenSource != null)
                    {
                        // Any in-progress content creation belongs to the previous company and is
                        // cancelled before the refresh messages go out.
                        UgcService.Instance.UgcCreationCancellationTokenSource.Cancel();
                        GC.Collect();
                    }

                    // This view model is itself subscribed to CompanyChangedMessage, so
                    // OnCompanyChanged rebuilds the header and menus on a thread-pool thread as a
                    // result.
                    EltariaMvxMessenger.Instance.Publish(new MvxMsgRefreshData(this, ViewLocation.Wall));
                    EltariaMvxMessenger.Instance.Publish(new CompanyChangedMessage(this));

                    // Sets the flag both here and on the app-wide EltariaApp instance in one
                    // assignment.
                    CompanyHasChanged = EltariaApp.Instance.CompanyHasJustChanged = true;

                    // Fire-and-forget re-initialisation of the resilience layer. The Catch logs
                    // the exception and swaps in an empty sequence, so the Subscribe without an
                    // error handler never receives an error notification.
                    _ = Observable
                        .FromAsync(async () => await ResilienceService.Instance.EnsureInitialized())
                        .Catch<Unit, Exception>(exception =>
                        {
                            AppLogger.Instance.TrackException(exception);
                            return Observable.Empty<Unit>();
                        })
                        .Subscribe(_ => { });

                    // Reloads the list so the newly current company drops out and the previous one
                    // appears.
                    await LoadCompanies();
                }
            }
            catch (Exception exception)
            {
                // Any failure in the switch shows a long error toast with the API error code and
                // logs the same code under the "Error" key.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EltariaApiErrorCodeHelper.GetApiErrorCode(exception), MvxMsgToast.ToastLength.Long, ToastDestination.Modal);
                ManageViewModelException(exception, new Dictionary<string, string>
                {
                    { "Error", EltariaApiErrorCodeHelper.GetApiErrorCode(exception).ToString() }
                });
            }

            // Reached after the try on both success and failure, so the loading and busy flags are
            // always cleared once the switch has been attempted.
            IsLoading = false;
            MvxViewModelExtensions.IsBusy(this, false);
        }

        /// <summary>
        /// Like most navigation methods below, this ignores its Type argument; it only matches the
        /// command signature.
        /// </summary>
        private Task DoShowHome(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<ChannelsViewModel>();
        }
        
        private Task DoShowLeaderboard(Type viewModelFromType)
        {
            // Opens the leaderboard with a Nav built from false.
            return NavigationService.Instance.Navigate
                <LeaderboardViewModel, LeaderboardViewModel.Nav>
                (new LeaderboardViewModel.Nav(false));
        }

        private Task DoShowMySocialActivity(Type viewModelFromType)
        {
            return  NavigationService.Instance.Navigate<ProfileMySocialActivityViewModel>();
        }
        
        private Task DoShowMyTrees(Type viewModelFromType)
        {
            return  NavigationService.Instance.Navigate<MyTreesViewModel>();
        }

        private Task DoShowBadges(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<BadgesViewModel>();
        }

        /// <summary>
        /// Chooses between two wall-of-fame screens based on the summary's WofCount. Example: a
        /// count of 1 opens WallOfFameBadgesViewModel directly, while 0 or 3 opens the
        /// WallOfFameViewModel list.
        /// </summary>
        private async Task DoShowWofBadges(Type viewModelFromType)
        {
            // When the summary is missing, the user context is reloaded (cache first, then API).
            // This method does not assign _wofSummary itself, so it navigates only if the field is
            // non-null afterwards.
            if (_wofSummary == null)
            {
                await UserContextService.Instance.LoadUserContext(GetRequestReturnMode.CacheThenAPI);    
            }
            
            if (_wofSummary != null)
            {
                if (_wofSummary.WofCount != 1)
                {
                    await NavigationService.Instance.Navigate<WallOfFameViewModel>();
                }
                else
                {
                    await NavigationService.Instance.Navigate<WallOfFameBadgesViewModel>();
                }
            }
        }
        
        /// <summary>
        /// Builds the challenges navigation from the state CheckChallengesStatus left on the
        /// challenge entry and in the cached responses. On iOS the entry is found by scanning the
        /// groups; elsewhere it is found in the flat dictionary.
        /// </summary>
        private Task DoShowChallenges(Type viewModelFromType)
        {
            var challengeMenuEntry = EltariaApp.Instance.CurrentDevice.IsIos
                ? MenuEntriesGroups?.FirstOrDefault(g => g.Entries.Any(e => e.Value.EntryType == MenuEntryTypeEnum.Challenges))
                    ?.Entries.FirstOrDefault(entry => entry.Value.EntryType == MenuEntryTypeEnum.Challenges).Value as ChallengeMenuEntryViewModel
                : MenuEntries?.Values.FirstOrDefault(entry => entry.EntryType == MenuEntryTypeEnum.Challenges) as ChallengeMenuEntryViewModel;

            var navigation = new ChallengesViewModel.Navigation(null, false, false);

            // ShouldShowChallengeDetail is true only when there is exactly one current challenge,
            // or exactly one upcoming challenge and no current one. In that case the screen is
            // asked to open that challenge.
            if (challengeMenuEntry is {ShouldShowChallengeDetail: true })
            {
                navigation.ChallengeToShow = challengeMenuEntry.ChallengeDetailId;
            }

            // Asks the challenges screen to refresh a list when any cached challenge in it has an
            // EndDateUtc equal to DateTime.MinValue. A missing response or list yields false.
            navigation.UpdateUpcomingChallenges = _upcomingChallengesResponse?.PaginatedList?.Any(c => c.EndDateUtc == DateTime.MinValue) ?? false;
            navigation.UpdateCurrentChallenges = _currentChallengesResponse?.PaginatedList?.Any(c => c.EndDateUtc == DateTime.MinValue) ?? false;

            return NavigationService.Instance.Navigate<ChallengesViewModel, ChallengesViewModel.Navigation>(navigation);
        }
        
        private Task DoShowAdminDisplay(Type viewModelFromType)
        {
            // The command only publishes ToggleAdminDisplayMessage; this view model's own
            // subscription in OnToggleAdminDisplayMessageReceived applies the change.
            EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, true));
            return Task.CompletedTask;
        }
        
        private Task DoHideAdminDisplay(Type viewModelFromType)
        {
            EltariaMvxMessenger.Instance.Publish(new ToggleAdminDisplayMessage(this, false));
            return Task.CompletedTask;
        }

        private Task DoShowSMC(Type viewModelFromType)
        {
            // Offline, this returns a completed task and the tap does nothing; DoShowMyRequests
            // and DoShowDocumentRepository use the same guard.
            if (!ResilienceService.Instance.IsConnected)
            {
                return Task.CompletedTask;
            }
            return NavigationService.Instance.Navigate<SMCViewModel>();
        }
        
        private Task DoShowMyApps(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<MyAppsViewModel>();
        }

        private Task DoShowMembers(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<MembersHubViewModel>();
        }

        private Task DoShowChat(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<ChatViewModel>() ;
        }
        
        private Task DoShowInvitations(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<InvitationsHubViewModel>();
        }

        private Task DoShowCompetition(Type viewModelFromType)
        {
            // Opens the competition leaderboard with a Navigation built from false and a null
            // argument.
            return NavigationService.Instance.Navigate<CompetitionLeaderboardViewModel, CompetitionLeaderboardViewModel.Navigation>(new CompetitionLeaderboardViewModel.Navigation(false, null));
        }

        private Task DoShowMyContents(Type viewModelFromType)
        {
            return  NavigationService.Instance.Navigate<MyContentsViewModel>();
        }
        
        private Task DoShowMyRequests(Type viewModelFromType)
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                return Task.CompletedTask;
            }
            // Opens the user's requests with a null navigation argument.
            return  NavigationService.Instance.Navigate<MyUserRequestsViewModel, MyUserRequestsViewModel.Navigation>(new MyUserRequestsViewModel.Navigation(null));
        }

        private Task DoShowNewsfeed(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<NewsfeedViewModel>();
        }
        
        private Task DoShowAdminContentAndOpenPost(Guid postId)
        {
            // Passes the post id in the navigation parameter so the moderation screen receives
            // which post to open.
            return NavigationService.Instance.Navigate<AdminContentViewModel, AdminContentViewModel.Navigation>(new AdminContentViewModel.Navigation(postId));
        }
        
        private Task DoShowAdminContent(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<AdminContentViewModel>();
        }
        
        private Task DoShowAdminDashboard(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<AdminDashboardViewModel>();
        }
        
        private Task DoShowAlerts(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<AlertsViewModel>();
        }
        
        private Task DoShowNotifications(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<NotificationsViewModel>();
        }
        
        private Task DoShowNotificationsSettings(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<NotificationsSettingsViewModel>();
        }

        private Task DoShowUserProfile(Type viewModelFromType)
        {
            // Passes the current user's id, which is null when no profile or user is loaded.
            return UserProfileService.Instance.ShowUserProfile(EltariaApp.Instance.CurrentUserProfile?.User?.Id);
        }

        private Task DoShowSettings(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<SettingsViewModel>();
        }

        private Task DoShowAbout(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<AboutViewModel>();
        }
        
        private Task DoShowDocumentRepository(Type viewModelFromType)
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                return Task.CompletedTask;
            }
            return NavigationService.Instance.Navigate<DocumentRepositoryViewModel>();
        }
        
        private Task DoShowAdminMembers(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<AdminMembersHubViewModel>();
        }
        
        private Task DoShowAdminInvitations(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<AdminInvitationsHubViewModel>();
        }

        private Task DoSendMailToCommand(Type viewModelFromType)
        {
            // Delegates to CompanyService; the entry bound to this command is shown only when a
            // support mail address is set.
            return CompanyService.Instance.SendMailToCompanyContact();
        }
        
        private Task DoShowEventsCommand(Type viewModelFromType)
        {
            return NavigationService.Instance.Navigate<CalendarViewModel>();
        }
        
        #endregion

        #region View Life Cycle

        /// <summary>
        /// Subscriptions start at construction, not on appearance, so they stay active until
        /// ViewDestroy calls UnsubscribeMessages.
        /// </summary>
        public MenuViewModel()
        {
            SubscribeMessages();
        }

        public override Task Initialize()
        {
            // Runs the configuration check, data load and menu build in that order.
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                // On iOS the bottom navigation is made visible again each time the menu appears.
                this.IsBottomNavigationVisible(true);
            }
            DoViewAppeared();
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            DoViewDisappeared();
        }
        
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // Releases the messenger tokens and the challenge bus subscriptions opened by the
            // constructor.
            UnsubscribeMessages();
        }

        #endregion

        #region MessagingCenter

        /// <summary>
        /// Company, profile, admin-toggle and challenge-check messages are delivered on thread-pool
        /// threads; the logout message is delivered on the main thread because it drives
        /// navigation.
        /// </summary>
        private void SubscribeMessages()
        {
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<CompanyChangedMessage>(ref _companyChangedSubscriptionToken, OnCompanyChanged);
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<UserProfileChangedMessage>(ref _userProfiledChangedSubscriptionToken, OnUserProfileChanged);
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<ToggleAdminDisplayMessage>(ref _toggleAdminDisplayToken, OnToggleAdminDisplayMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<CheckChallengeStatusMessage>(ref _checkChallengeStatusToken, OnCheckChallengeStatusMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<LogoutMessage>(ref _logoutToken, OnLogoutMessageReceived);
            // Also subscribes to the challenge push observables, whose subscriptions are held in
            // _challengeMessageBusDisposable.
            RegisterToChallengeMessageBus();
        }

        /// <summary>
        /// Public so other code can detach the menu; OnLogoutMessageReceived also calls it on iOS
        /// after signing out.
        /// </summary>
        public void UnsubscribeMessages()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<CompanyChangedMessage>(ref _companyChangedSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<UserProfileChangedMessage>(ref _userProfiledChangedSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ToggleAdminDisplayMessage>(ref _toggleAdminDisplayToken);
            EltariaMvxMessenger.Instance.Unsubscribe<CheckChallengeStatusMessage>(ref _checkChallengeStatusToken);
            EltariaMvxMessenger.Instance.Unsubscribe<LogoutMessage>(ref _logoutToken);
            UnregisterToChallengeMessageBus();
        }

        #endregion
        
        #region Logic
        /// <summary>
        /// Resubscribes to rank changes and applies any header refresh that was postponed while the
        /// view was hidden.
        /// </summary>
        private void DoViewAppeared()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                // On iOS the rank token is not released on disappearance, so it is released here
                // before subscribing again. That way a later appearance replaces the subscription
                // instead of adding another one.
                EltariaMvxMessenger.Instance.Unsubscribe<UserRankChangedMessage>(ref _userRankChangedToken);
            }

            EltariaMvxMessenger.Instance.Subscribe<UserRankChangedMessage>(ref _userRankChangedToken, OnUserRankChanged);

            // The flag is cleared before the header is rebuilt, so a profile change that arrives
            // during the rebuild sets it again for the next appearance.
            if (ShouldRefreshHeader)
            {
                ShouldRefreshHeader = false;
                GenerateHeader();
            }
        }

        private void DoViewDisappeared()
        {
            // On Android rank updates stop while the menu is hidden; on iOS they keep arriving
            // until the next appearance resubscribes.
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                EltariaMvxMessenger.Instance.Unsubscribe<UserRankChangedMessage>(ref _userRankChangedToken);
            }
        }

        /// <summary>
        /// Fetches the mobile app configuration first. With no auth token, or with the app marked
        /// inactive, it runs the sign-out command with a null argument, so LogOff is not flagged as
        /// user-triggered. Data loading and menu generation still follow, since there is no return
        /// after the sign-out.
        /// </summary>
        private async Task InitializeLogic()
        {
            var mobileAppDto = await MobileApplicationService.Instance.GetAppConfigAsync();
            if (Eltaria.Mobile.Client.EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken == null
                || !mobileAppDto.IsActive)
            {
                // if the auth token is missing, the user is disconnected.
                await SignOutCommand.ExecuteAsync(null);
            }

            // InitData must finish before GenerateMenus, because the entry builders read
            // _managedMenuEntries and _wofMenuTitle.
            await InitData();
            await GenerateMenus();

            // The challenge check is started on the thread pool and not awaited, so Initialize
            // completes without waiting for the three challenge requests.
            if (EltariaApp.Instance.CurrentCompanyParameters?.AreChallengeEnabled ?? false)
            {
                _ = Task.Run(() => CheckChallengesStatus());
            }
        }

        /// <summary>
        /// Builds the header first, then the menus shaped for the platform, then loads the
        /// companies; the company list is the only asynchronous step.
        /// </summary>
        private async Task GenerateMenus()
        {
            GenerateHeader();

            // Only one shape is built per platform: iOS fills the grouped collections and leaves
            // the dictionaries null, and other platforms do the reverse.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                GenerateGroupedMenuEntries();
                GenerateAdminGroupedMenuEntries();
            }
            else
            {
                GenerateMenuEntries();
                GenerateAdminMenuEntries();
            }

            await LoadCompanies();
        }

        /// <summary>
        /// Replaces MenuHeader with a new instance built from the current profile and app flags.
        /// With no user loaded it returns and leaves the previous header in place.
        /// </summary>
        private void GenerateHeader()
        {
            var user = EltariaApp.Instance.CurrentUserProfile?.User;
            if (user == null)
            {
                return;
            }

            MenuHeader = new MenuHeaderViewModel
            {
                Parent = this,
                DisplayName = user.DisplayName,
                CompanyName = EltariaApp.Instance.CurrentCompany.Name,
                UserPhotoUrl = ImageCdnService.Instance.GetMyProfileImage(),
                Position = user.Rank,
                PositionLabel = IntExtensions.GetMenuHeaderPositionLabel(user.Rank),
                Points = user.Points,
                PointsLabel = user.Points == 1 ? MenuStrings.TxtMenuHeaderPoint : MenuStrings.TxtMenuHeaderPoints,
                DisplayPoints = EltariaApp.Instance.ShowPoints,
                DisplayRank = EltariaApp.Instance.ShowRank && user.Rank > 0,
                DisplaySummary = EltariaApp.Instance.ShowUserSummary,
                CanAccessUserDetail = EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled,
                UserImageViewModel = new UserImageViewModel(),
                IsAdminDisplay = IsAdminDisplay
            };
        }

        /// <summary>
        /// Builds the iOS menu as six groups added in fixed order: admin, engagement, company,
        /// personal, account and sign-out. Order values run from 0 to 19 across the groups. It
        /// returns without building anything when company parameters or the user profile are
        /// missing.
        /// </summary>
        private void GenerateGroupedMenuEntries()
        {
            var companyParameters = EltariaApp.Instance.CurrentCompanyParameters;
            if (companyParameters == null || EltariaApp.Instance.CurrentUserProfile == null)
            {
                return;
            }

            var menuEntriesGroups = new ObservableCollection<MenuGroupViewModel>();
            // A single builder instance is reused; each chain sets order, label, visibility,
            // command and entry type before calling Build.
            var builder = new MenuEntryViewModelBuilder();

            var adminGroup = new MenuGroupViewModel();
            var engagementGroup = new MenuGroupViewModel();
            var companyGroup = new MenuGroupViewModel();
            var personalGroup = new MenuGroupViewModel();
            var accountGroup = new MenuGroupViewModel();
            var signOutGroup = new MenuGroupViewModel();

            // The "Admin" entry is shown according to ShouldDisplayAdmin over the managed entries;
            // tapping it publishes the admin toggle.
            adminGroup.Entries.Add("MenuEntryAdmin", builder.Order(0).Label(MenuStrings.MenuEntryAdmin).ShouldBeVisible(ContextExtensions.ShouldDisplayAdmin(_managedMenuEntries)).Command(ShowAdminDisplayCommand).Type(MenuEntryTypeEnum.Admin).Build());

            // A null competition type falls back to the enum's default value. The rugby label is
            // used only for RugbyChampionship and RugbyTournament; every other type gets the
            // generic competition label.
            var competitionType = companyParameters.CompetitionType.GetValueOrDefault();
            var competitionLabel = competitionType != CompetitionTypeSdo.RugbyChampionship && competitionType != CompetitionTypeSdo.RugbyTournament
                ? MenuStrings.MenuEntryCompetition
                : MenuStrings.MenuEntryRugbyCompetition;

            engagementGroup.Entries.Add("MenuEntryCompetition", builder.Order(1).Label(competitionLabel).ShouldBeVisible(companyParameters.CompetitionsEnabled).Command(ShowCompetitionCommand).Type(MenuEntryTypeEnum.Competition).Build());
            // Visibility comes from the server-managed entry for the front wall of fame, and the
            // label from InitData.
            engagementGroup.Entries.Add("MenuEntryWallOfFame", builder.Order(2).Label(_wofMenuTitle).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileFrontWallOfFame)).Command(ShowWofBadgesCommand).Type(MenuEntryTypeEnum.WallOfFame).Build());
            // The leaderboard needs both the app's leaderboard flag and the company's chat flag.
            engagementGroup.Entries.Add("MenuEntryLeaderboard", builder.Order(3).Label(MenuStrings.MenuEntryLeaderboard).ShouldBeVisible(EltariaApp.Instance.ShowLeaderboard && companyParameters.IsChatEnabled).Command(ShowLeaderboardCommand).Type(MenuEntryTypeEnum.Leaderboard).Build());
            // Created with the Challenges type so that CheckChallengesStatus and DoShowChallenges
            // can find it; they expect it to be a ChallengeMenuEntryViewModel.
            engagementGroup.Entries.Add("MenuEntryChallenges", builder.Order(4).Label(MenuStrings.MenuEntryChallenges).ShouldBeVisible(companyParameters.AreChallengeEnabled).Command(ShowChallengesCommand).Type(MenuEntryTypeEnum.Challenges).Build());

            companyGroup.Entries.Add("MenuEntryMembers", builder.Order(5).Label(MenuStrings.MenuEntryMembers).ShouldBeVisible(companyParameters.IsUserDetailPageEnabled).Command(ShowMembersCommand).Type(MenuEntryTypeEnum.Members).Build());
            companyGroup.Entries.Add("MenuEntryDocumentRepository", builder.Order(6).Label(MenuStrings.MenuEntryDocumentRepository).ShouldBeVisible(companyParameters.IsMediaLibraryEnabled).Command(ShowDocumentRepositoryCommand).Type(MenuEntryTypeEnum.DocumentRepository).Build());
            companyGroup.Entries.Add("MenuEntryMyApps", builder.Order(7).Label(MenuStrings.MenuEntryMyApps).ShouldBeVisible(companyParameters.IsMyAppsEnabled).Command(ShowMyAppsCommand).Type(MenuEntryTypeEnum.MyApps).Build());

            personalGroup.Entries.Add("MenuEntryMySchedules", builder.Order(8).Label(MenuStrings.MenuEntrySchedules).ShouldBeVisible(true).Command(ShowEventsCommand).Type(MenuEntryTypeEnum.Diary).Build());
            // A missing profile yields false, hiding the entry.
            personalGroup.Entries.Add("MenuEntryMyContent", builder.Order(9).Label(MenuStrings.MenuEntryMyContent).ShouldBeVisible(EltariaApp.Instance.CurrentUserProfile?.CanSubmitContent ?? false).Command(ShowMyContentsCommand).Type(MenuEntryTypeEnum.MyContents).Build());
            personalGroup.Entries.Add("MenuEntryMyRequests", builder.Order(10).Label(MenuStrings.MenuEntryMyRequests).ShouldBeVisible(companyParameters.IsUserRequestEnabled).Command(ShowMyRequestsCommand).Type(MenuEntryTypeEnum.MyRequests).Build());
            personalGroup.Entries.Add("MenuEntryMyInvitations", builder.Order(11).Label(MenuStrings.MenuEntryMyInvitations).ShouldBeVisible(companyParameters.AreInvitationsEnabled).Command(ShowInvitationsCommand).Type(MenuEntryTypeEnum.Invitations).Build());
            personalGroup.Entries.Add("MenuEntryMyTrees", builder.Order(12).Label(MenuStrings.MenuEntryMyTrees).ShouldBeVisible(companyParameters.IsForestEnabled).Command(ShowMyTreesCommand).Type(MenuEntryTypeEnum.MyTrees).Build());
            personalGroup.Entries.Add("MenuEntryMyBadges", builder.Order(13).Label(MenuStrings.MenuEntryMyBadges).ShouldBeVisible(companyParameters.IsBadgeEnabled).Command(ShowBadgesCommand).Type(MenuEntryTypeEnum.MyBadges).Build());

            accountGroup.Entries.Add("MenuEntryMyAccount", builder.Order(14).Label(MenuStrings.MenuEntryMyAccount).ShouldBeVisible(true).Command(ShowUserProfileCommand).Type(MenuEntryTypeEnum.MyAccount).Build());
            accountGroup.Entries.Add("MenuEntryNotificationsSettings", builder.Order(15).Label(MenuStrings.MenuEntryNotifications).ShouldBeVisible(true).Command(ShowNotificationsSettingsCommand).Type(MenuEntryTypeEnum.NotificationsSettings).Build());
            accountGroup.Entries.Add("MenuEntrySettings", builder.Order(16).Label(MenuStrings.MenuEntrySettings).ShouldBeVisible(true).Command(ShowSettingsCommand).Type(MenuEntryTypeEnum.Settings).Build());
            accountGroup.Entries.Add("MenuEntryAbout", builder.Order(17).Label(MenuStrings.MenuEntryAbout).ShouldBeVisible(true).Command(ShowAboutCommand).Type(MenuEntryTypeEnum.About).Build());
            // Hidden when the company's support mail is null, empty or whitespace.
            accountGroup.Entries.Add("MenuEntryContactUs", builder.Order(18).Label(MenuStrings.MenuEntryContact).ShouldBeVisible(!string.IsNullOrWhiteSpace(EltariaApp.Instance.CurrentCompanySupportMail)).Command(SendMailToCommand).Type(MenuEntryTypeEnum.ContactUs).Build());

            signOutGroup.Entries.Add("MenuEntrySignOut", builder.Order(19).Label(MenuStrings.MenuEntrySignOut).ShouldBeVisible(true).Command(SignOutCommand).Type(MenuEntryTypeEnum.Signout).Build());

            menuEntriesGroups.Add(adminGroup);
            menuEntriesGroups.Add(engagementGroup);
            menuEntriesGroups.Add(companyGroup);
            menuEntriesGroups.Add(personalGroup);
            menuEntriesGroups.Add(accountGroup);
            menuEntriesGroups.Add(signOutGroup);

            MenuEntriesGroups = menuEntriesGroups;
            // Raised explicitly after the assignment so that bound views are told of the new
            // collection.
            RaisePropertyChanged(() => MenuEntriesGroups);
        }

        /// <summary>
        /// Builds the flat menu for non-iOS devices in one dictionary, with order values 1 to 19.
        /// Unlike the grouped iOS menu it has no leaderboard entry, and the calendar entry is keyed
        /// MenuEntryCalendar rather than MenuEntryMySchedules. It has the same guard on missing
        /// parameters or profile.
        /// </summary>
        private void GenerateMenuEntries()
        {
            var companyParameters = EltariaApp.Instance.CurrentCompanyParameters;
            if (companyParameters == null || EltariaApp.Instance.CurrentUserProfile == null)
            {
                return;
            }

            IDictionary<string, MenuEntryViewModel> menuEntries = new Dictionary<string, MenuEntryViewModel>();
            var builder = new MenuEntryViewModelBuilder();

            // Same visibility rule and toggle command as the iOS admin entry.
            menuEntries.Add("MenuEntryAdmin", builder.Order(1).Label(MenuStrings.MenuEntryAdmin).ShouldBeVisible(ContextExtensions.ShouldDisplayAdmin(_managedMenuEntries)).Command(ShowAdminDisplayCommand).Type(MenuEntryTypeEnum.Admin).Build());

            var competitionType = companyParameters.CompetitionType.GetValueOrDefault();
            var competitionLabel = competitionType != CompetitionTypeSdo.RugbyChampionship && competitionType != CompetitionTypeSdo.RugbyTournament
                ? MenuStrings.MenuEntryCompetition
                : MenuStrings.MenuEntryRugbyCompetition;

            menuEntries.Add("MenuEntryCompetition", builder.Order(2).Label(competitionLabel).ShouldBeVisible(companyParameters.CompetitionsEnabled).Command(ShowCompetitionCommand).Type(MenuEntryTypeEnum.Competition).Build());
            menuEntries.Add("MenuEntryWallOfFame", builder.Order(3).Label(_wofMenuTitle).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileFrontWallOfFame)).Command(ShowWofBadgesCommand).Type(MenuEntryTypeEnum.WallOfFame).Build());
            // Found again by entry type in CheckChallengesStatus, which sets its challenge state
            // label and detail id.
            menuEntries.Add("MenuEntryChallenges", builder.Order(4).Label(MenuStrings.MenuEntryChallenges).ShouldBeVisible(companyParameters.AreChallengeEnabled).Command(ShowChallengesCommand).Type(MenuEntryTypeEnum.Challenges).Build());
            menuEntries.Add("MenuEntryMembers", builder.Order(5).Label(MenuStrings.MenuEntryMembers).ShouldBeVisible(companyParameters.IsUserDetailPageEnabled).Command(ShowMembersCommand).Type(MenuEntryTypeEnum.Members).Build());
            menuEntries.Add("MenuEntryMyApps", builder.Order(6).Label(MenuStrings.MenuEntryMyApps).ShouldBeVisible(companyParameters.IsMyAppsEnabled).Command(ShowMyAppsCommand).Type(MenuEntryTypeEnum.MyApps).Build());
            menuEntries.Add("MenuEntryMyTrees", builder.Order(7).Label(MenuStrings.MenuEntryMyTrees).ShouldBeVisible(companyParameters.IsForestEnabled).Command(ShowMyTreesCommand).Type(MenuEntryTypeEnum.MyTrees).Build());
            menuEntries.Add("MenuEntryCalendar", builder.Order(8).Label(MenuStrings.MenuEntrySchedules).ShouldBeVisible(true).Command(ShowEventsCommand).Type(MenuEntryTypeEnum.Diary).Build());
            menuEntries.Add("MenuEntryMyContent", builder.Order(9).Label(MenuStrings.MenuEntryMyContent).ShouldBeVisible(EltariaApp.Instance.CurrentUserProfile?.CanSubmitContent ?? false).Command(ShowMyContentsCommand).Type(MenuEntryTypeEnum.MyContents).Build());
            menuEntries.Add("MenuEntryMyRequests", builder.Order(10).Label(MenuStrings.MenuEntryMyRequests).ShouldBeVisible(companyParameters.IsUserRequestEnabled).Command(ShowMyRequestsCommand).Type(MenuEntryTypeEnum.MyRequests).Build());
            menuEntries.Add("MenuEntryMyInvitations", builder.Order(11).Label(MenuStrings.MenuEntryMyInvitations).ShouldBeVisible(companyParameters.AreInvitationsEnabled).Command(ShowInvitationsCommand).Type(MenuEntryTypeEnum.Invitations).Build());
            menuEntries.Add("MenuEntryMyBadges", builder.Order(12).Label(MenuStrings.MenuEntryMyBadges).ShouldBeVisible(companyParameters.IsBadgeEnabled).Command(ShowBadgesCommand).Type(MenuEntryTypeEnum.MyBadges).Build());
            menuEntries.Add("MenuEntryDocumentRepository", builder.Order(13).Label(MenuStrings.MenuEntryDocumentRepository).ShouldBeVisible(companyParameters.IsMediaLibraryEnabled).Command(ShowDocumentRepositoryCommand).Type(MenuEntryTypeEnum.DocumentRepository).Build());
            menuEntries.Add("MenuEntryMyAccount", builder.Order(14).Label(MenuStrings.MenuEntryMyAccount).ShouldBeVisible(true).Command(ShowUserProfileCommand).Type(MenuEntryTypeEnum.MyAccount).Build());
            menuEntries.Add("MenuEntryNotificationsSettings", builder.Order(15).Label(MenuStrings.MenuEntryNotifications).ShouldBeVisible(true).Command(ShowNotificationsSettingsCommand).Type(MenuEntryTypeEnum.NotificationsSettings).Build());
            menuEntries.Add("MenuEntrySettings", builder.Order(16).Label(MenuStrings.MenuEntrySettings).ShouldBeVisible(true).Command(ShowSettingsCommand).Type(MenuEntryTypeEnum.Settings).Build());
            menuEntries.Add("MenuEntryAbout", builder.Order(17).Label(MenuStrings.MenuEntryAbout).ShouldBeVisible(true).Command(ShowAboutCommand).Type(MenuEntryTypeEnum.About).Build());
            menuEntries.Add("MenuEntryContactUs", builder.Order(18).Label(MenuStrings.MenuEntryContact).ShouldBeVisible(!string.IsNullOrWhiteSpace(EltariaApp.Instance.CurrentCompanySupportMail)).Command(SendMailToCommand).Type(MenuEntryTypeEnum.ContactUs).Build());
            menuEntries.Add("MenuEntrySignOut", builder.Order(19).Label(MenuStrings.MenuEntrySignOut).ShouldBeVisible(true).Command(SignOutCommand).Type(MenuEntryTypeEnum.Signout).Build());

            MenuEntries = menuEntries;
        }

        /// <summary>
        /// Builds the iOS admin menu as four groups: dashboard, content (moderation and alerts),
        /// members (users and invitations) and a group holding only the hide-admin entry.
        /// </summary>
        internal void GenerateAdminGroupedMenuEntries()
        {
            if (EltariaApp.Instance.CurrentCompanyParameters == null || EltariaApp.Instance.CurrentUserProfile == null)
            {
                return;
            }

            var adminMenuEntriesGroups = new ObservableCollection<MenuGroupViewModel>();
            var builder = new MenuEntryViewModelBuilder();

            var dashboardGroup = new MenuGroupViewModel();
            // Each admin entry's visibility comes from its own managed menu id, so the server
            // decides each admin screen on its own.
            dashboardGroup.Entries.Add("MenuEntryDashboard", builder.Order(0).Label(MenuStrings.MenuEntryDashboard).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminAnalytics)).Command(ShowAdminDashboardCommand).Type(MenuEntryTypeEnum.Dashboard).Build());

            var contentGroup = new MenuGroupViewModel();
            contentGroup.Entries.Add("MenuEntryContentModeration", builder.Order(1).Label(MenuStrings.MenuEntryContentModeration).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminContent)).Command(ShowAdminContentCommand).Type(MenuEntryTypeEnum.ContentModeration).Build());
            contentGroup.Entries.Add("MenuEntryAlerts", builder.Order(2).Label(MenuStrings.MenuEntryAlerts).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminAlerts)).Command(ShowAlertsCommand).Type(MenuEntryTypeEnum.Alerts).Build());

            var membersGroup = new MenuGroupViewModel();
            membersGroup.Entries.Add("MenuEntryAdminMembers", builder.Order(3).Label(MenuStrings.MenuEntryAdminMembers).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminUsers)).Command(ShowAdminMembersCommand).Type(MenuEntryTypeEnum.AdminMembers).Build());
            membersGroup.Entries.Add("MenuEntryAdminInvitations", builder.Order(4).Label(MenuStrings.MenuEntryAdminInvitations).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminInvitation)).Command(ShowAdminInvitationsCommand).Type(MenuEntryTypeEnum.AdminInvitations).Build());

            var hideAdminGroup = new MenuGroupViewModel();
            // The hide entry is always visible, so admin mode can always be left.
            hideAdminGroup.Entries.Add("MenuEntryHideAdmin", builder.Order(5).Label(MenuStrings.MenuEntryHideAdmin).ShouldBeVisible(true).Command(HideAdminDisplayCommand).Type(MenuEntryTypeEnum.HideAdmin).Build());

            adminMenuEntriesGroups.Add(dashboardGroup);
            adminMenuEntriesGroups.Add(contentGroup);
            adminMenuEntriesGroups.Add(membersGroup);
            adminMenuEntriesGroups.Add(hideAdminGroup);

            AdminMenuEntriesGroups = adminMenuEntriesGroups;
            RaisePropertyChanged(() => MenuEntriesGroups);
        }

        /// <summary>
        /// Flat admin menu for non-iOS devices. Alerts come fifth here, after members and
        /// invitations, whereas in the grouped iOS version they sit next to content moderation.
        /// </summary>
        internal void GenerateAdminMenuEntries()
        {
            if (EltariaApp.Instance.CurrentCompanyParameters == null || EltariaApp.Instance.CurrentUserProfile == null)
            {
                return;
            }

            IDictionary<string, MenuEntryViewModel> adminMenuEntries = new Dictionary<string, MenuEntryViewModel>();
            var builder = new MenuEntryViewModelBuilder();

            adminMenuEntries.Add("MenuEntryDashboard", builder.Order(1).Label(MenuStrings.MenuEntryDashboard).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminAnalytics)).Command(ShowAdminDashboardCommand).Type(MenuEntryTypeEnum.Dashboard).Build());
            adminMenuEntries.Add("MenuEntryContentModeration", builder.Order(2).Label(MenuStrings.MenuEntryContentModeration).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminContent)).Command(ShowAdminContentCommand).Type(MenuEntryTypeEnum.ContentModeration).Build());
            adminMenuEntries.Add("MenuEntryAdminMembers", builder.Order(3).Label(MenuStrings.MenuEntryAdminMembers).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminUsers)).Command(ShowAdminMembersCommand).Type(MenuEntryTypeEnum.AdminMembers).Build());
            adminMenuEntries.Add("MenuEntryAdminInvitations", builder.Order(4).Label(MenuStrings.MenuEntryAdminInvitations).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminInvitation)).Command(ShowAdminInvitationsCommand).Type(MenuEntryTypeEnum.AdminInvitations).Build());
            adminMenuEntries.Add("MenuEntryAlerts", builder.Order(5).Label(MenuStrings.MenuEntryAlerts).ShouldBeVisible(ContextExtensions.IsEnabled(_managedMenuEntries, MobileMenuIdSdo.MobileAdminAlerts)).Command(ShowAlertsCommand).Type(MenuEntryTypeEnum.Alerts).Build());
            adminMenuEntries.Add("MenuEntryHideAdmin", builder.Order(6).Label(MenuStrings.MenuEntryHideAdmin).ShouldBeVisible(true).Command(HideAdminDisplayCommand).Type(MenuEntryTypeEnum.HideAdmin).Build());

            AdminMenuEntries = adminMenuEntries;
        }
        
        /// <summary>
        /// Collects the challenge bus subscriptions so they can all be disposed together.
        /// </summary>
        private CompositeDisposable _challengeMessageBusDisposable = new CompositeDisposable();
        private void RegisterToChallengeMessageBus()
        {
           // UnregisterToChallengeMessageBus leaves the field null, so a new container is created
           // before subscribing again.
           _challengeMessageBusDisposable ??= new CompositeDisposable();

            // The challenge-begun, challenge-ended and new-challenge handlers receive the payloads
            // pushed through ChallengeMessageBus.
            _challengeMessageBusDisposable.Add(ChallengeMessageBus.ChallengeMessageBus.Instance.ChallengeBegunObservable.Subscribe(OnChallengeBegunMessageReceived));
            _challengeMessageBusDisposable.Add(ChallengeMessageBus.ChallengeMessageBus.Instance.ChallengeEndedObservable.Subscribe(OnChallengeEndedMessageReceived));
            _challengeMessageBusDisposable.Add(ChallengeMessageBus.ChallengeMessageBus.Instance.NewChallengeAvailableObservable.Subscribe(OnNewChallengeAvailableMessageReceived));
        }
        
        private void UnregisterToChallengeMessageBus()
        {
            // Set to null after disposal because a disposed CompositeDisposable disposes anything
            // added to it at once; the null makes the next registration start a fresh container.
            _challengeMessageBusDisposable?.Dispose();
            _challengeMessageBusDisposable = null;
        }

        /// <summary>
        /// Loads the wall-of-fame summary and managed menu entries that the menu builders read.
        /// Example: a summary whose MenuTitle is empty, or no summary at all, gives the default
        /// MenuEntryWallOfFame label.
        /// </summary>
        private async Task InitData()
        { 
            _wofSummary = await WallOfFameService.Instance.GetWofSummary();
            _managedMenuEntries = MenuService.Instance.GetManagedMenuEntries();
            _wofMenuTitle = !string.IsNullOrEmpty(_wofSummary?.MenuTitle) ? _wofSummary.MenuTitle : MenuStrings.MenuEntryWallOfFame;
        }
        
        /// <summary>
        /// Keeps every company except the current one. With no current company the comparison is
        /// against Guid.Empty, so no company with a real id is removed.
        /// </summary>
        private async Task LoadCompanies()
        {
            var listCompanies = await CompanyService.Instance.GetUserCompanies();
            Companies = listCompanies.Safe().Where(c => c.Id != (EltariaApp.Instance.CurrentCompany?.Id ?? Guid.Empty)).ToList();
        }
        
        /// <summary>
        /// An async void handler, so exceptions would escape the messenger; CheckChallengesStatus
        /// logs its own failures. It does nothing when challenges are disabled or no parameters are
        /// loaded.
        /// </summary>
        private async void OnCheckChallengeStatusMessageReceived(CheckChallengeStatusMessage message)
        {
            if (EltariaApp.Instance.CurrentCompanyParameters?.AreChallengeEnabled ?? false)
            {
                await CheckChallengesStatus();
            }
        }

        /// <summary>
        /// Sign-out runs with a null argument, so it is treated as app-initiated. On iOS all
        /// messenger and challenge bus subscriptions are then dropped as well.
        /// </summary>
        private async void OnLogoutMessageReceived(LogoutMessage message)
        {
            await SignOutCommand.ExecuteAsync(null);
            
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                UnsubscribeMessages();
            }
        }

        /// <summary>
        /// Rebuilds the whole header, which resets its display flags from the app settings and the
        /// current IsAdminDisplay.
        /// </summary>
        private void OnUserRankChanged(UserRankChangedMessage message)
        {
            GenerateHeader();
        }

        /// <summary>
        /// The header is rebuilt first from the new company. InitData then reloads the wall-of-fame
        /// summary and managed entries before the menus are rebuilt, so their visibility reflects
        /// the new company.
        /// </summary>
        private async void OnCompanyChanged(CompanyChangedMessage companyChangedMessage)
        {
            GenerateHeader();
            await InitData();
            
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                GenerateGroupedMenuEntries();
                GenerateAdminGroupedMenuEntries();
            }
            else
            {
                // Only on non-iOS devices does this handler also refresh challenges and the
                // company list. On iOS, DoQuickChangeChangeCompany reloads companies itself after
                // publishing the message.
                GenerateMenuEntries();
                GenerateAdminMenuEntries();
                await CheckChallengesStatus();
                await LoadCompanies();
            }
        }

        private void OnUserProfileChanged(UserProfileChangedMessage userProfileChangedMessage)
        {
            try
            {
                // Android rebuilds at once; other platforms defer the rebuild to the next
                // appearance through ShouldRefreshHeader.
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    GenerateHeader();
                }
                else
                {
                    ShouldRefreshHeader = true;
                }
            }
            catch (Exception)
            {
                // If reading the platform or setting the flag throws, the header is rebuilt
                // immediately instead.
                GenerateHeader();
            }
        }

        /// <summary>
        /// Switches the header in or out of admin mode. It does nothing when the message is null or
        /// no header exists yet, and only reconfigures the header when the requested mode differs
        /// from IsAdminDisplay.
        /// </summary>
        private async void OnToggleAdminDisplayMessageReceived(ToggleAdminDisplayMessage message)
        {
            if (message == null || MenuHeader == null)
            {
                return;
            }

            if (message.ShouldShowAdminDisplay)
            {
                // Show Admin Mode
                if (!IsAdminDisplay)
                {
                    MenuHeader.IsAdminDisplay = message.ShouldShowAdminDisplay;
                    // In admin mode points, rank and summary are hidden. Each of them comes back
                    // only when its app flag allows it, and the rank also needs a positive
                    // position.
                    MenuHeader.DisplayPoints = EltariaApp.Instance.ShowPoints && !message.ShouldShowAdminDisplay;
                    MenuHeader.DisplayRank = EltariaApp.Instance.ShowRank && !message.ShouldShowAdminDisplay && MenuHeader.Position > 0;
                    MenuHeader.DisplaySummary = EltariaApp.Instance.ShowUserSummary && !message.ShouldShowAdminDisplay;
                    
                    var postId = message.PostId;
                    // An empty post id means a plain mode switch; any other id also opens content
                    // moderation at that post.
                    if (postId != Guid.Empty)
                    {
                        await DoShowAdminContentAndOpenPostCommand.ExecuteAsync(postId);
                    }
                }
            }
            else
            {
                // Hide Admin Mode
                
                if (IsAdminDisplay)
                {
                    // Leaving admin mode recomputes the three display flags from the app settings,
                    // with the same positive-position rule for the rank.
                    MenuHeader.IsAdminDisplay = message.ShouldShowAdminDisplay;
                    MenuHeader.DisplayPoints = EltariaApp.Instance.ShowPoints && !message.ShouldShowAdminDisplay;
                    MenuHeader.DisplayRank = EltariaApp.Instance.ShowRank && !message.ShouldShowAdminDisplay && MenuHeader.Position > 0;
                    MenuHeader.DisplaySummary = EltariaApp.Instance.ShowUserSummary && !message.ShouldShowAdminDisplay;
                }
            }
                   
            // Updated on every message, including repeats of the current mode, after the header
            // changes so later messages compare against the new mode.
            IsAdminDisplay = message.ShouldShowAdminDisplay;
        }

        /// <summary>
        /// Runs the helper on the thread pool and waits synchronously for its result. A non-null
        /// challenge means the payload was taken into the cached lists; in that case the challenge
        /// state is refreshed in the background and the WhatsUp items are reloaded.
        /// </summary>
        private void OnNewChallengeAvailableMessageReceived(NewChallengeAvailablePayloadSdo payload)
        {
            var challenge = Task.Run(() => ChallengesHelper.HandleNewChallengeAvailableMessageReceived(payload, _currentChallengesResponse, _upcomingChallengesResponse, CancellationToken)).Result;
            if (challenge != null)
            {
                _ = Task.Run(() => CheckChallengesStatus());
                WhatsUpService.Instance.GetItems(CancellationToken);
            }
        }
        
        private void OnChallengeEndedMessageReceived(ChallengeEndedPayloadSdo payload)
        {
            // The helper checks the payload against the cached current and upcoming responses;
            // only a true result starts a background status refresh.
            var eventApplies = Task.Run(() => ChallengesHelper.HandleChallengeEndedMessageReceived(payload, _currentChallengesResponse, _upcomingChallengesResponse)).Result;
            if (eventApplies)
            {
                _ = Task.Run(() => CheckChallengesStatus());
            }
        }

        private void OnChallengeBegunMessageReceived(ChallengeBegunPayloadSdo payload)
        {
            // Same pattern as the ended handler, for a challenge that has started.
            var eventApplies = Task.Run(() => ChallengesHelper.HandleChallengeBegunMessageReceived(payload, _currentChallengesResponse, _upcomingChallengesResponse)).Result;
            if (eventApplies)
            {
                _ = Task.Run(() => CheckChallengesStatus());
            }
        }

        /// <summary>
        /// Refreshes the cached challenge lists and the challenge menu entry's state. Any failure,
        /// including cancellation, is logged and leaves the entry as it was.
        /// </summary>
        private async Task CheckChallengesStatus(bool forceRefresh = false)
        {
            try
            {
                // The first page of 10 is requested for current, upcoming and ended challenges,
                // and the three requests run in parallel.
                var currentChallengesTask = ChallengeService.Instance.GetCurrentChallenges(CancellationToken, new UserChallengeListRequest { Count = 10, Page = 1 }, forceRefresh: forceRefresh);
                var upcomingChallengesTask = ChallengeService.Instance.GetUpcomingChallenges(CancellationToken, new UserChallengeListRequest { Count = 10, Page = 1 }, forceRefresh: forceRefresh);
                var endedChallengesTask = ChallengeService.Instance.GetEndedChallenges(CancellationToken, new UserChallengeListRequest { Count = 10, Page = 1 }, forceRefresh: forceRefresh);

                await Task.WhenAll(currentChallengesTask, upcomingChallengesTask, endedChallengesTask);

                _currentChallengesResponse = currentChallengesTask?.Result;
                _upcomingChallengesResponse = upcomingChallengesTask?.Result;
                // The ended list is awaited but not kept.
                _ = endedChallengesTask?.Result;

                var currentChallenges = _currentChallengesResponse?.PaginatedList;
                var comingChallenges = _upcomingChallengesResponse?.PaginatedList;

                // Computed from the lists as fetched, before the loops below move challenges
                // between them.
                bool shouldDisplayChallengeState = currentChallenges.Safe().Any() || comingChallenges.Safe().Any();

                // Iterates a copy because RemoveChallenge and AddNewChallenge change the cached
                // responses. A current challenge whose end time has passed is removed and marked
                // Completed; one still running has its SignalR group joined.
                foreach (var challenge in currentChallenges.Safe().ToList())
                {
                    if (challenge.EndDateUtc <= DateTime.UtcNow)
                    {
                        await ChallengesHelper.RemoveChallenge(challenge, _upcomingChallengesResponse, _currentChallengesResponse);
                        challenge.State = DataObject.Challenges.ChallengeStateSdo.Completed;
                    }
                    else
                    {
                        await SignalRService.Instance.JoinChallenge(challenge.Id);
                    }
                }
                
                // An upcoming challenge whose start time has passed is moved into the current
                // response as InProgress. Every upcoming challenge is joined on SignalR, whether
                // it has started or not.
                foreach (var challenge in comingChallenges.Safe().ToList())
                {
                    if (challenge.StartDateUtc <= DateTime.UtcNow)
                    {
                        await ChallengesHelper.RemoveChallenge(challenge, _upcomingChallengesResponse, _currentChallengesResponse);
                        challenge.State = DataObject.Challenges.ChallengeStateSdo.InProgress;
                        await ChallengesHelper.AddNewChallenge(challenge, _upcomingChallengesResponse, _currentChallengesResponse);
                    }
                    
                    await SignalRService.Instance.JoinChallenge(challenge.Id);
                }
                
                // Example: one current challenge gives true; no current and one upcoming gives
                // true; two current, or no current and two upcoming, gives false.
                var showCurrentUpcomingChallenge = currentChallenges.Safe().Count() == 1 ||
                                                   (comingChallenges.Safe().Count() == 1 && !currentChallenges.Safe().Any());

                _challengeIdToDisplay = null;
                var stateLabel = string.Empty;
                
                if (shouldDisplayChallengeState)
                {
                    // A current challenge takes precedence over an upcoming one for both the id
                    // and the "in progress" label.
                    if (currentChallenges.Safe().Any())
                    {
                        _challengeIdToDisplay = currentChallenges.FirstOrDefault().Id;
                        stateLabel = MenuStrings.TxtChallengeInProgress;
                    }
                    else if (comingChallenges.Safe().Any())
                    {
                        _challengeIdToDisplay = comingChallenges.FirstOrDefault().Id;
                        stateLabel = MenuStrings.TxtChallengeIncoming;
                    }
                }

                // Same lookup as DoShowChallenges: scan the groups on iOS, the flat dictionary
                // elsewhere. It is null if the menus have not been built yet, in which case only
                // the cached lists change.
                var menuEntry = EltariaApp.Instance.CurrentDevice.IsIos
                    ? MenuEntriesGroups?.FirstOrDefault(g => g.Entries.Any(entry => entry.Value.EntryType == MenuEntryTypeEnum.Challenges))?.Entries
                        .FirstOrDefault(entry => entry.Value.EntryType == MenuEntryTypeEnum.Challenges).Value as ChallengeMenuEntryViewModel
                    : MenuEntries?.Values.FirstOrDefault(entry => entry.EntryType == MenuEntryTypeEnum.Challenges) as ChallengeMenuEntryViewModel;

                if (menuEntry != null)
                {
                    menuEntry.ShouldDisplayChallengeState = shouldDisplayChallengeState;
                    menuEntry.ShouldShowChallengeDetail = showCurrentUpcomingChallenge;
                    menuEntry.ChallengeDetailId = _challengeIdToDisplay;
                    menuEntry.ChallengeStateLabel = stateLabel;
                }
                
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    // On Android the dictionary property is raised again so views bound to
                    // MenuEntries re-read the updated challenge entry.
                    await RaisePropertyChanged(() => MenuEntries);
                }
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
            }
        }

        #endregion
    }
}
