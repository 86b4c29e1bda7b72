/*
 * Backs the screen that lists the current user's social networks: connected networks from the
 * cached user profile, plus unconnected placeholder entries for networks the user could still
 * connect. Initialize builds the list once from EltariaApp.Instance.CurrentUserProfile, dropping
 * unconnected and OpenIdConnect entries, then SetExternalLoginButtons computes the per-network
 * flags and appends placeholders. While the view is shown, each MvxSocialNetworksUpdateMessage
 * triggers ReloadData, which refreshes profile data, rebuilds the list the same way and sets
 * ShouldUpdateNetworksInProfile. Close hands that flag back to the caller as
 * Result.ShouldRefreshData. The message subscription is made on every appearance and dropped on
 * disappear for iOS or on destroy for Android.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.User.DetailPage;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using ConfigurationSettings = Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.UserProfile;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.About;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile
{
    public class NewUserProfileEditNetworksViewModel
        : UserBase<NewUserProfileEditNetworksViewModel.Navigation, NewUserProfileEditNetworksViewModel.Result>
    {
        // Private members =========================================================================
        #region Private members

        private string _currentProfilePicture;
        /// <summary>
        /// Bound list of connection view models. It is replaced through the setter on each load,
        /// then SetExternalLoginButtons adds placeholders to it in place, so the UI only learns of
        /// those additions through an explicit property-changed raise.
        /// </summary>
        private IList<SocialNetworkConnectionViewModel> _socialNetworkConnections;
        /// <summary>
        /// Each Is...LoginEnabled flag gates whether SetExternalLoginButtons appends an unconnected
        /// placeholder for that network.
        /// </summary>
        private bool _isFacebookLoginEnabled;
        /// <summary>
        /// Set to true by ReloadData after a message-driven reload, and reported to the caller by
        /// Close.
        /// </summary>
        private bool _shouldUpdateNetworksInProfile;
        private bool _isTwitterLoginEnabled;
        private bool _isYammerLoginEnabled;
        private bool _isInstagramLoginEnabled;
        private bool _isLinkedInLoginEnabled;
        private bool _isGoogleLoginEnabled;
        private bool _isVkontakteLoginEnabled;
        private bool _isViadeoLoginEnabled;

        /// <summary>
        /// Subscription token for social network update messages. It is passed by ref when
        /// subscribing and later used to unsubscribe.
        /// </summary>
        private MvxSubscriptionToken _refreshDataToken;

        #endregion

        // Lifecycle ===============================================================================
        #region Lifecycle

        protected override void PrepareImpl(Navigation parameter)
        {
        }

        /// <summary>
        /// All loading work is synchronous and catches its own exceptions, so the returned task is
        /// already completed.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// Subscribes on every appearance, so updates made on another screen while this one is
        /// hidden are picked up after it shows again.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();

            DoViewAppeared();
        }

        /// <summary>
        /// Unsubscribes only on iOS. Together with the Android-only unsubscribe in ViewDestroy,
        /// each platform drops the subscription at a different lifecycle point.
        /// </summary>
        public override void ViewDisappeared()
        {
            base.ViewDisappeared();

            DoViewDisappeared();
        }

        /// <summary>
        /// Unsubscribes only on Android, at destroy time, so there the subscription outlives
        /// temporary disappearances.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            DoViewDestroy();
        }

        #endregion

        // Commands ================================================================================
        #region Commands

        public IMvxAsyncCommand<SocialNetworkConnectionSdo> ShowConfirmRemoveSocialConnectionCommand =>
            new MvxAsyncCommand<SocialNetworkConnectionSdo>(DoShowConfirmRemoveSocialConnection);

        /// <summary>
        /// Like the command above, a new command instance is built on every property read.
        /// </summary>
        public IMvxAsyncCommand NavigateToAboutViewCommand =>
            new MvxAsyncCommand(DoNavigateToAboutView);

        #endregion

        // Properties ==============================================================================
        #region Properties

        public string TxtMyNetworksTitle
        {
            get { return EmbeddedResources.User.TxtMyNetworksTitle; }
        }

        public string TitleView
        {
            get { return UserDetail.TxtUserSocialNetworksTitle; }
        }

        public string TxtMyNetworksSubTitle
        {
            get { return EmbeddedResources.User.TxtMyNetworksSubTitle; }
        }

        public string TxtDisconnectButton
        {
            get { return EmbeddedResources.User.TxtDisconnectButton; }
        }

        public string TxtConnectButton
        {
            get { return EmbeddedResources.User.TxtConnectButton; }
        }

        public string TxtMyNetworksDescriptionLabel
        {
            get
            {
                // Server-provided intro text takes priority. When it is null, empty or whitespace,
                // the embedded default label is used instead.
                return EltariaApp.Instance.UserSocialConnectionsStatus.MySocialNetworksIntroText.IsNullOrWhiteSpace()
                ? EmbeddedResources.User.TxtMyNetworksDescriptionLabel
                : EltariaApp.Instance.UserSocialConnectionsStatus.MySocialNetworksIntroText;
            }
        }

        public string CurrentProfilePicture
        {
            get { return _currentProfilePicture; }
            set { SetProperty(ref _currentProfilePicture, value); }
        }

        public IList<SocialNetworkConnectionViewModel> SocialNetworkConnections
        {
            get { return _socialNetworkConnections; }
            set { SetProperty(ref _socialNetworkConnections, value); }
        }

        public bool IsFacebookLoginEnabled
        {
            get { return _isFacebookLoginEnabled; }
            set { SetProperty(ref _isFacebookLoginEnabled, value); }
        }

        public bool ShouldUpdateNetworksInProfile
        {
            get { return _shouldUpdateNetworksInProfile; }
            set { SetProperty(ref _shouldUpdateNetworksInProfile, value); }
        }

        public bool IsTwitterLoginEnabled
        {
            get { return _isTwitterLoginEnabled; }
            set { SetProperty(ref _isTwitterLoginEnabled, value); }
        }

        public bool IsYammerLoginEnabled
        {
            get { return _isYammerLoginEnabled; }
            set { SetProperty(ref _isYammerLoginEnabled, value); }
        }

        public bool IsInstagramLoginEnabled
        {
            get { return _isInstagramLoginEnabled; }
            set { SetProperty(ref _isInstagramLoginEnabled, value); }
        }

        public bool IsLinkedInLoginEnabled
        {
            get { return _isLinkedInLoginEnabled; }
            set { SetProperty(ref _isLinkedInLoginEnabled, value); }
        }

        public bool IsGoogleLoginEnabled
        {
            get { return _isGoogleLoginEnabled; }
            set { SetProperty(ref _isGoogleLoginEnabled, value); }
        }

        public bool IsVkontakteLoginEnabled
        {
            get { return _isVkontakteLoginEnabled; }
            set { SetProperty(ref _isVkontakteLoginEnabled, value); }
        }

        public bool IsViadeoLoginEnabled
        {
            get { return _isViadeoLoginEnabled; }
            set { SetProperty(ref _isViadeoLoginEnabled, value); }
        }

        #endregion

        // Methods -----------------------------------------------------------------------------
        #region Methods

        private Task InitializeLogic()
        {
            try
            {
                // The chained assignment sets IsLoading and IsBusy to the same value.
                IsBusy = IsLoading = true;

                // load the current user profile
                SocialNetworkConnections = EltariaApp.Instance.CurrentUserProfile.SocialNetworkConnections
                    .Where(c => c.IsConnected && c.SocialNetworkName != "OpenIdConnect").ToViewModels(this);

                // Must run after SocialNetworkConnections is assigned. It appends placeholders to
                // that list and returns early if the list is null.
                SetExternalLoginButtons();
                // The null-conditional operators pass a null id when the profile or its user is
                // missing, instead of throwing here.
                CurrentProfilePicture = ImageCdnService.Instance.GetUserProfileImage(EltariaApp.Instance.CurrentUserProfile?.User?.Id, MediaSize.Automatic);

                IsBusy = IsLoading = false;
            }
            catch (Exception ex)
            {
                // Any failure while building the list or the image is routed to the shared view
                // model handler instead of failing Initialize.
                ManageViewModelException(ex);
            }
            finally
            {
                // Clears the busy flags on the error path as well.
                IsBusy = IsLoading = false;
            }

            // Returned as a completed task, because Initialize expects a Task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Messenger callback, run on a thread-pool thread. Being async void, its exceptions cannot
        /// reach the sender, so they are handled inside. When offline it returns at once, leaving
        /// the list unchanged and the busy flags untouched.
        /// </summary>
        private async void ReloadData(MvxSocialNetworksUpdateMessage message)
        {
            if (!ResilienceService.Instance.IsConnected) return;

            IsBusy = IsLoading = true;

            try
            {
                // we need to reload the social networks because the message does not contain which network has been changed
                if ((SocialNetworkConnections.Count == EltariaApp.Instance.CurrentUserProfile.SocialNetworkConnections.Where(c => c.IsConnected && c.SocialNetworkName != "OpenIdConnect").Count())) 
                {
                    // The list count includes unconnected placeholders, so it only equals the
                    // profile's filtered count when no placeholders were added and the cached
                    // connected count still matches. For example, 2 connected plus 1 placeholder
                    // gives 3, which differs from 2 and takes the else branch. The matching case
                    // reloads the whole user context in cache-then-API mode.
                    await UserContextService.Instance.LoadUserContext(GetRequestReturnMode.CacheThenAPI);
                }
                else
                {
                    // Fetches only the SocialAccount section of the user detail. The "D" format
                    // passes the enum's numeric value as a string, and the view model's
                    // cancellation token is forwarded.
                    await UserService.Instance.GetUserDetailAsync(EltariaApp.Instance.CurrentUserProfile.User.Id,
                                                                        UserDetailPageSectionKeySdo.SocialAccount.ToString("D"),
                                                                        CancellationToken, true);
                }

                // fill UI with the current user profile
                SocialNetworkConnections = EltariaApp.Instance.CurrentUserProfile.SocialNetworkConnections
                    .Where(c => c.IsConnected && c.SocialNetworkName != "OpenIdConnect").ToViewModels(this);

                // The list just assigned above is rebuilt from CurrentUserProfile after the
                // awaited call, not from the call's return value. The flags and placeholders are
                // then recomputed on the new list.
                SetExternalLoginButtons();
                // Tells the caller, through Close, that profile data changed while this screen was
                // open.
                ShouldUpdateNetworksInProfile = true;
                IsBusy = IsLoading = false;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsBusy = IsLoading = false;
            }
        }

        private void DoViewAppeared()
        {
            // The token is passed by ref so the messenger call can store the new subscription in
            // it for the later Unsubscribe.
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<MvxSocialNetworksUpdateMessage>(ref _refreshDataToken, ReloadData);
        }

        public void DoViewDisappeared()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                EltariaMvxMessenger.Instance.Unsubscribe<MvxSocialNetworksUpdateMessage>(_refreshDataToken);
            }
        }

        public void DoViewDestroy()
        {
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                EltariaMvxMessenger.Instance.Unsubscribe<MvxSocialNetworksUpdateMessage>(_refreshDataToken);
            }
        }

        /// <summary>
        /// Works in two phases. First, only when both the social network settings and
        /// UserSocialConnectionsStatus are non-null, each flag becomes true when the network is in
        /// ConnectableSocialNetworks and the status reports it as not connected. Otherwise the
        /// flags keep their previous values. Second, each enabled flag appends an unconnected
        /// placeholder. Example: connectable {facebook, twitter} with facebook already connected
        /// gives Facebook false and Twitter true, so one twitter placeholder is added.
        /// </summary>
        private void SetExternalLoginButtons()
        {
            // we refresh the connected networks
            if (ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings != null
                && EltariaApp.Instance.UserSocialConnectionsStatus != null)
            {
                IsFacebookLoginEnabled = (EltariaApp.Instance.CurrentUserProfile.ConnectableSocialNetworks
                                          .Any(s => s == SocialNetworkNameSdo.facebook) &&
                                          !EltariaApp.Instance.UserSocialConnectionsStatus.IsFacebookConnected);
                IsTwitterLoginEnabled = (EltariaApp.Instance.CurrentUserProfile.ConnectableSocialNetworks
                                         .Any(s => s == SocialNetworkNameSdo.twitter) &&
                                         !EltariaApp.Instance.UserSocialConnectionsStatus.IsTwitterConnected);
                IsYammerLoginEnabled = (EltariaApp.Instance.CurrentUserProfile.ConnectableSocialNetworks
                                        .Any(s => s == SocialNetworkNameSdo.yammer) &&
                                        !EltariaApp.Instance.UserSocialConnectionsStatus.IsYammerConnected);
                IsLinkedInLoginEnabled = (EltariaApp.Instance.CurrentUserProfile.ConnectableSocialNetworks
                                          .Any(s => s == SocialNetworkNameSdo.linkedin) &&
                                          !EltariaApp.Instance.UserSocialConnectionsStatus.IsLinkedInConnected);
                IsGoogleLoginEnabled = (EltariaApp.Instance.CurrentUserProfile.ConnectableSocialNetworks
                                        .Any(s => s == SocialNetworkNameSdo.google) &&
                                        !EltariaApp.Instance.UserSocialConnectionsStatus.IsGoogleConnected);
                IsVkontakteLoginEnabled = (EltariaApp.Instance.CurrentUserProfile.ConnectableSocialNetworks
                                           .Any(s => s == SocialNetworkNameSdo.vkontakte) &&
                                           !EltariaApp.Instance.UserSocialConnectionsStatus.IsVKontakteConnected);
            }

            // build the icons list
            if (SocialNetworkConnections == null)
            {
                // Leaves without raising a property change when there is no list to extend.
                return;
            }

            // The lookup skips a network that already has an entry in the list, whatever its
            // IsConnected value, so the same network is not added twice.
            if (IsFacebookLoginEnabled && (SocialNetworkConnections?
                                               .FirstOrDefault(x => x.SocialNetwork == SocialNetworkNameSdo.facebook) == null))
            {
                var data = new SocialNetworkConnectionSdo
                {
                    IsConnected = false,
                    SocialNetworkName = SocialNetworkNameSdo.facebook.ToString()
                }.ToViewModel(this);

                // Placeholders are appended after the connected entries in the order of these
                // blocks: facebook, twitter, yammer, linkedin, google, viadeo, vkontakte.
                SocialNetworkConnections?.Add(data);
            }

            if (IsTwitterLoginEnabled && (SocialNetworkConnections?
                                              .FirstOrDefault(x => x.SocialNetwork == SocialNetworkNameSdo.twitter) == null))
            {
                var data = new SocialNetworkConnectionSdo
                {
                    IsConnected = false,
                    SocialNetworkName = SocialNetworkNameSdo.twitter.ToString()
                }.ToViewModel(this);
                // A placeholder carries only IsConnected false and the enum member's name as
                // SocialNetworkName.
                SocialNetworkConnections?.Add(data);
            }

            if (IsYammerLoginEnabled
                && (SocialNetworkConnections?.FirstOrDefault(x => x.SocialNetwork == SocialNetworkNameSdo.yammer) == null ))
            {
                var data = new SocialNetworkConnectionSdo
                {
                    IsConnected = false,
                    SocialNetworkName = SocialNetworkNameSdo.yammer.ToString()
                }.ToViewModel(this);
                SocialNetworkConnections?.Add(data);
            }

            if (IsLinkedInLoginEnabled && (SocialNetworkConnections?
                                               .FirstOrDefault(x => x.SocialNetwork == SocialNetworkNameSdo.linkedin) == null))
            {
                var data = new SocialNetworkConnectionSdo
                {
                    IsConnected = false,
                    SocialNetworkName = SocialNetworkNameSdo.linkedin.ToString()
                }.ToViewModel(this);
                SocialNetworkConnections?.Add(data);
            }

            if (IsGoogleLoginEnabled && (SocialNetworkConnections?
                                             .FirstOrDefault(x => x.SocialNetwork == SocialNetworkNameSdo.google) == null))
            {
                var data = new SocialNetworkConnectionSdo
                {
                    IsConnected = false,
                    SocialNetworkName = SocialNetworkNameSdo.google.ToString()
                }.ToViewModel(this);
                SocialNetworkConnections?.Add(data);
            }

            if (IsViadeoLoginEnabled && (SocialNetworkConnections?
                                             .FirstOrDefault(x => x.SocialNetwork == SocialNetworkNameSdo.viadeo) == null))
            {
                var data = new SocialNetworkConnectionSdo
                {
                    IsConnected = false,
                    SocialNetworkName = SocialNetworkNameSdo.viadeo.ToString()
                }.ToViewModel(this);
                SocialNetworkConnections?.Add(data);
            }

            if (IsVkontakteLoginEnabled && (SocialNetworkConnections?
                                                .FirstOrDefault(x => x.SocialNetwork == SocialNetworkNameSdo.vkontakte) == null))
            {
                var data = new SocialNetworkConnectionSdo
                {
                    IsConnected = false,
                    SocialNetworkName = SocialNetworkNameSdo.vkontakte.ToString()
                }.ToViewModel(this);
                SocialNetworkConnections?.Add(data);
            }

            // Add changes the existing list without passing through the setter, so SetProperty
            // would not notify. This raise makes the bound UI re-read the list.
            RaisePropertyChanged(() => SocialNetworkConnections);
        }

        /// <summary>
        /// Sets IsLoading before opening the confirmation screen. The RefreshView callback passed
        /// along is what clears it again.
        /// </summary>
        private Task DoShowConfirmRemoveSocialConnection(SocialNetworkConnectionSdo socialNetworkConnection)
        {
            IsLoading = true;

            return NavigationService.Instance.Navigate<ConfirmRemoveSocialConnectionViewModel, ConfirmRemoveSocialConnectionViewModel.Navigation>(
                new ConfirmRemoveSocialConnectionViewModel.Navigation
                {
                    SocialNetworkConnection = socialNetworkConnection,
                    RefreshView = RefreshSocialNetworks
                });
        }

        /// <summary>
        /// Called back by the confirmation screen. It only clears IsLoading and does not reload the
        /// list itself.
        /// </summary>
        private void RefreshSocialNetworks()
        {
            IsLoading = false;
        }

        private Task DoNavigateToAboutView()
        {
            return NavigationService.Instance.Navigate<AboutViewModel>();
        }

        #region IMvxViewModelResult

        /// <summary>
        /// Closes through the navigation service and returns whether a message-driven reload
        /// happened while this screen was open.
        /// </summary>
        public override Task Close()
        {
            return NavigationService.Instance.Close(this, new Result
            {
                ShouldRefreshData = ShouldUpdateNetworksInProfile
            });
        }

        #endregion

        #endregion

        #region IMvxNavigationHelper

        /// <summary>
        /// Carries no parameters, and PrepareImpl ignores the instance it receives.
        /// </summary>
        public class Navigation
        {
        }

        public class Result
        {
            /// <summary>
            /// True when the caller should refresh its own profile data, copied from
            /// ShouldUpdateNetworksInProfile when closing.
            /// </summary>
            public bool ShouldRefreshData { get; set; }
        }

        #endregion
    }
}
