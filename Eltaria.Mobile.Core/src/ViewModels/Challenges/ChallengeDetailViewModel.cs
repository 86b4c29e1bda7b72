/*
 * Loads one challenge's detail and shows it. The detail comes either from a JSON copy passed in
 * the navigation parameter or from the challenge service by id. It then splits the restriction
 * blocks into a general list plus an optional group block and an optional mobile block, each shown
 * separately. PrepareImpl stores the parameter before Initialize runs LoadChallengeDetail, so that
 * order is needed for the id, JSON and join flag to be used. A failed fetch closes the screen,
 * shows an error toast and sets ChallengeIsUnavailable, which ViewAppeared checks. Joining reloads
 * with a forced refresh, and going back returns whether the user participates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Newtonsoft.Json;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Challenges.Restrictions;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Challenges;
using Eltaria.Mobile.Core.Services.Dialogs;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Medias;
using TxtChallenges = Eltaria.Mobile.EmbeddedResources.Challenges;

namespace Eltaria.Mobile.Core.ViewModels.Challenges
{
    /// <summary>
    /// Receives a Navigation parameter on entry and closes with a BoolResult, which DoGoBack fills
    /// from the participation flag.
    /// </summary>
    public class ChallengeDetailViewModel : BaseViewModel<ChallengeDetailViewModel.Navigation, BoolResult>
    {
        #region Varables

        private ObservableCollection<ChallengeRestrictionsBlockViewModel> _restrictionBlocks;
        private ChallengeRestrictionsBlockViewModel _groupRestrictionBlock;
        private IEnumerable<ChallengeRestrictionViewModel> _groupRestrictions;
        private ChallengeRestrictionsBlockViewModel _mobileRestrictionBlock;
        private IEnumerable<ChallengeGoalSdo> _goals;
        private ChallengeDetailSdo _challengeDetail;
        private UserFocusedDashboardViewModel _userFocusedDashboardViewModel;
        private ChallengeCountdownViewModel _challengeCountdownViewModel;
        private string _numberOfParticipantsLabel;
        private string _userPointsLabel;
        private bool _shouldDisplayNumberOfParticipantsLabel;
        private ChallengeCountdownViewModel _countdownViewModel;
        private string _coverUrl;
        /// <summary>
        /// Stays null until PrepareImpl runs; LoadChallengeDetail reads it through a pattern match
        /// or null-conditional access, so a null parameter leads to a fetch with the default Guid.
        /// </summary>
        private Navigation _navigation;

        #endregion

        public override Task Initialize()
        {
            // The returned task completes only when the whole load, including any join, has
            // finished.
            return InitializeLogic();
        }

        #region Bindings

        #region Commands

        /// <summary>
        /// Each read of these properties builds a new command instance around the same private
        /// handler.
        /// </summary>
        public IMvxAsyncCommand ShowMediaDetailCommand => new MvxAsyncCommand(DoShowMediaDetail);
        public IMvxAsyncCommand JoinChallengeCommand => new MvxAsyncCommand(DoJoinChallenge);
        public IMvxAsyncCommand GoBackCommand => new MvxAsyncCommand(DoGoBack);
        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowUserDetail);

        #endregion

        #region Properties

        /// <summary>
        /// This flag and ShouldDisplayContentLabel are raised only from the RestrictionBlocks
        /// setter, so they update when the collection is replaced, not when items are added to it.
        /// </summary>
        public bool ShouldDisplayRestrictions => RestrictionBlocks.Safe().Any();

        public bool ShouldDisplayContentLabel => RestrictionBlocks.Safe().Any();

        public bool ShouldDisplayGroupRestrictionBlock => GroupRestrictionBlock != null;

        public bool ShouldDisplayMobileRestrictionBlock => MobileRestrictionBlock != null;

        /// <summary>
        /// True when either audience block exists; both block setters raise it, because a change to
        /// either one can flip it.
        /// </summary>
        public bool ShouldDisplayAudienceRestrictionBlock => GroupRestrictionBlock != null || MobileRestrictionBlock != null;

        /// <summary>
        /// Hidden while ChallengeDetail is null; otherwise shown only for an in-progress challenge
        /// the user is allowed to join.
        /// </summary>
        public bool ShouldShowRegisterButton => ChallengeDetail != null
                                                && ChallengeDetail.State == ChallengeStateSdo.InProgress
                                                && ChallengeDetail.CanUserJoin;

        /// <summary>
        /// Plain auto property with no change notification; it is set after a failed fetch and read
        /// only by ViewAppeared.
        /// </summary>
        public bool ChallengeIsUnavailable { get; set; }

        public ObservableCollection<ChallengeRestrictionsBlockViewModel> RestrictionBlocks
        {
            get => _restrictionBlocks;
            set
            {
                SetProperty(ref _restrictionBlocks, value);
                RaisePropertyChanged(() => ShouldDisplayContentLabel);
                RaisePropertyChanged(() => ShouldDisplayRestrictions);
            }
        }

        public ChallengeRestrictionsBlockViewModel GroupRestrictionBlock
        {
            get => _groupRestrictionBlock;
            set
            {
                // Assigns the field directly instead of using SetProperty, so the notifications
                // below fire even when the same block is set again; GroupRestrictions follows the
                // block, and becomes null when the block is null.
                _groupRestrictionBlock = value;
                GroupRestrictions = _groupRestrictionBlock?.Restrictions;
                RaisePropertyChanged(() => GroupRestrictionBlock);
                RaisePropertyChanged(() => ShouldDisplayGroupRestrictionBlock);
                RaisePropertyChanged(() => ShouldDisplayAudienceRestrictionBlock);
            }
        }

        public IEnumerable<ChallengeRestrictionViewModel> GroupRestrictions
        {
            get => _groupRestrictions;
            set => SetProperty(ref _groupRestrictions, value);
        }

        public ChallengeRestrictionsBlockViewModel MobileRestrictionBlock
        {
            get => _mobileRestrictionBlock;
            set
            {
                // Raises both derived flags after the change because their values depend on this
                // block.
                SetProperty(ref _mobileRestrictionBlock, value);
                RaisePropertyChanged(() => ShouldDisplayMobileRestrictionBlock);
                RaisePropertyChanged(() => ShouldDisplayAudienceRestrictionBlock);
            }
        }

        public IEnumerable<ChallengeGoalSdo> Goals
        {
            get => _goals;
            set => SetProperty(ref _goals, value);
        }

        public ChallengeDetailSdo ChallengeDetail
        {
            get => _challengeDetail;
            set
            {
                SetProperty(ref _challengeDetail, value);
                // ShouldShowRegisterButton is computed from ChallengeDetail, so it must be raised
                // whenever the detail is replaced.
                RaisePropertyChanged(() => ShouldShowRegisterButton);
            }
        }

        public UserFocusedDashboardViewModel UserFocusedDashboardViewModel
        {
            get => _userFocusedDashboardViewModel;
            set => SetProperty(ref _userFocusedDashboardViewModel, value);
        }

        public ChallengeCountdownViewModel ChallengeCountdownViewModel
        {
            get => _challengeCountdownViewModel;
            set => SetProperty(ref _challengeCountdownViewModel, value);
        }

        public string NumberOfParticipantsLabel
        {
            get => _numberOfParticipantsLabel;
            set => SetProperty(ref _numberOfParticipantsLabel, value);
        }

        public string UserPointsLabel
        {
            get => _userPointsLabel;
            set => SetProperty(ref _userPointsLabel, value);
        }

        public bool ShouldDisplayNumberOfParticipantsLabel
        {
            get => _shouldDisplayNumberOfParticipantsLabel;
            set => SetProperty(ref _shouldDisplayNumberOfParticipantsLabel, value);
        }

        public ChallengeCountdownViewModel CountdownViewModel
        {
            get => _countdownViewModel;
            set => SetProperty(ref _countdownViewModel, value);
        }

        public string CoverUrl
        {
            get => _coverUrl;
            set => SetProperty(ref _coverUrl, value);
        }

        #endregion

        #endregion

        #region Navigation

        /// <summary>
        /// MvvmCross calls Prepare before Initialize, so the parameter is in place before
        /// LoadChallengeDetail reads it.
        /// </summary>
        protected override void PrepareImpl(Navigation navigation)
        {
            _navigation = navigation;
        }

        /// <summary>
        /// Overrides a void lifecycle method, so Close is awaited inside but callers cannot await
        /// it; if the load has already marked the challenge unavailable, the screen is closed again
        /// once it appears.
        /// </summary>
        public override async void ViewAppeared()
        {
            base.ViewAppeared();

            if (ChallengeIsUnavailable)
            {
                await Close();
            }
        }

        public Task InitializeLogic()
        {
            return LoadChallengeDetail();
        }

        /// <summary>
        /// forceRefresh only affects the service branch. When the navigation carries serialized
        /// JSON, that copy is used and no fetch happens, even after a join.
        /// </summary>
        private async Task LoadChallengeDetail(bool forceRefresh = false)
        {
            try
            {
                // The finally block resets both flags on every exit, including the early return
                // after a failed fetch and any caught exception.
                IsBusy = IsLoading = true;

                // The property pattern matches only a non-null parameter whose join flag is true;
                // the join runs first, and forceRefresh makes the following fetch return data that
                // reflects the new membership.
                if (_navigation is {ShouldJoinChallenge: true})
                {
                    await ChallengeService.Instance.JoinChallenge(_navigation.ChallengeId);
                    forceRefresh = true;
                }

                // Comparing the nullable result to true sends both a null parameter and blank JSON
                // to the fetch branch.
                if (_navigation?.SerializedChallenge.IsNotNullOrWhiteSpace() == true)
                {
                    var challenge = JsonConvert.DeserializeObject<ChallengeDetailSdo>(_navigation.SerializedChallenge);

                    // If the JSON deserializes to null, nothing is assigned and there is no
                    // fallback fetch; the restriction step below then works on whatever
                    // ChallengeDetail already holds.
                    if (challenge != null)
                    {
                        // ChallengeDetail must be set before LoadLabels, which reads it; the
                        // countdown and dashboard view models are built from the same challenge
                        // object.
                        CountdownViewModel = new ChallengeCountdownViewModel(challenge);
                        ChallengeDetail = challenge;
                        UserFocusedDashboardViewModel = new UserFocusedDashboardViewModel(this, challenge.UserFocusedDashboard);
                        LoadLabels();
                    }
                }
                else
                {
                    // With no parameter, the id falls back to Guid.Empty.
                    var result = await ChallengeService.Instance.GetDetail(_navigation?.ChallengeId ?? default, CancellationToken, forceRefresh);

                    // A null result and an unsuccessful result both take the unavailable path.
                    if (result?.Success == true)
                    {
                        CountdownViewModel = new ChallengeCountdownViewModel(result.Challenge);
                        ChallengeDetail = result.Challenge;
                        UserFocusedDashboardViewModel = new UserFocusedDashboardViewModel(this, result.Challenge?.UserFocusedDashboard);
                        LoadLabels();
                    }
                    else
                    {
                        await Close();
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, TxtChallenges.TxtChallengeUnavailableError);
                        ChallengeIsUnavailable = true;
                        // Returning here skips the restriction and cover setup, while the finally
                        // block still clears the busy flags.
                        return;
                    }
                }

                if (ChallengeDetail != null)
                {
                    // General blocks are all restriction blocks minus the group and mobile ones,
                    // which get their own properties. For example, blocks [A general, G group, M
                    // mobile] give RestrictionBlocks [A]. Except is a set operation, so duplicate
                    // general blocks also appear once.
                    RestrictionBlocks = new ObservableCollection<ChallengeRestrictionsBlockViewModel>(
                        ChallengeDetail.Restrictions.Safe().Except(ChallengeDetail.Restrictions.Safe().OfType<ChallengeGroupRestrictionsBlockSdo>()).Except(ChallengeDetail.Restrictions.Safe().OfType<ChallengeMobileRestrictionsBlockSdo>()).ToViewModels());

                    Goals = ChallengeDetail.Goals;

                    // Only the first group block is used; any further group blocks were already
                    // removed from the general list and are not shown.
                    var groupRestrictions = ChallengeDetail
                        .Restrictions
                        .Safe()
                        .OfType<ChallengeGroupRestrictionsBlockSdo>()
                        .FirstOrDefault();

                    // When there is no group block, the previous GroupRestrictionBlock is kept; a
                    // reload after joining does not clear it. The same holds for the mobile block
                    // below.
                    if (groupRestrictions != null)
                    {
                        GroupRestrictionBlock = groupRestrictions.ToViewModel();
                    }

                    var mobileRestrictions = ChallengeDetail
                        .Restrictions
                        .Safe()
                        .OfType<ChallengeMobileRestrictionsBlockSdo>()
                        .FirstOrDefault();

                    if (mobileRestrictions != null)
                    {
                        MobileRestrictionBlock = mobileRestrictions.ToViewModel();
                    }

                    // The CDN format string receives CoverShort as its first argument and
                    // MediaSize.Small as its second; an empty CoverShort leaves CoverUrl
                    // unchanged.
                    if (ChallengeDetail.CoverShort.IsNotNullOrEmpty())
                    {
                        CoverUrl = string
                            .Format(ApplicationSettingsManager.CdnImageUrl, ChallengeDetail.CoverShort, MediaSize.Small);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from joining, fetching or deserializing all end here, and the busy flags
                // are still reset afterwards.
                ManageViewModelException(ex);
            }
            finally
            {
                IsBusy = IsLoading = false;
            }
        }

        /// <summary>
        /// Chooses the singular or plural participants text from the count. For example, 0 hides
        /// the label and leaves its previous text, 1 gives "1 " plus the singular text, and 5 gives
        /// "5 " plus the plural text. Any other value, including a negative one, takes the plural
        /// branch.
        /// </summary>
        private void LoadLabels()
        {
            if (ChallengeDetail == null)
            {
                return;
            }

            switch (ChallengeDetail.ParticipantsNumber)
            {
                case 0:
                    ShouldDisplayNumberOfParticipantsLabel = false;
                    break;
                case 1:
                    ShouldDisplayNumberOfParticipantsLabel = true;
                    NumberOfParticipantsLabel = $"{ChallengeDetail.ParticipantsNumber} {TxtChallenges.TxtNumberOfParticipantsLabel}";
                    break;
                default:
                    ShouldDisplayNumberOfParticipantsLabel = true;
                    NumberOfParticipantsLabel = $"{ChallengeDetail.ParticipantsNumber} {TxtChallenges.TxtNumberOfParticipantsLabelPlural}";
                    break;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Requires ChallengeDetail to be loaded, because its Cover is read directly to build the
        /// media navigation.
        /// </summary>
        private Task DoShowMediaDetail()
        {
            return NavigationService.Instance.Navigate<MediaDetailViewModel, MediaDetailViewModel.MediaNavigation>(
                MediaDetailViewModel.MediaNavigation.Create(ChallengeDetail.Cover));
        }

        /// <summary>
        /// Loads the detail first when it is missing, because the join needs its Id, then joins and
        /// reloads with forceRefresh so participation and the register button reflect the join.
        /// </summary>
        private async Task DoJoinChallenge()
        {
            try
            {
                IsLoading = true;

                if (ChallengeDetail == null)
                {
                    await LoadChallengeDetail();
                }

                await ChallengeService.Instance.JoinChallenge(ChallengeDetail.Id);
                await LoadChallengeDetail(true);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private Task DoGoBack()
        {
            // Returns true only when a detail is loaded and the user participates; a missing
            // detail or flag gives false.
            return NavigationService.Instance.Close(this, new BoolResult((ChallengeDetail?.IsUserParticipating ??  false)));
        }

        private Task DoShowUserDetail(Guid? userId)
        {
            // The nullable id is passed through unchanged, so a null id goes to the profile
            // service as is.
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Non-blank SerializedChallenge takes precedence over ChallengeId when loading.
        /// ShouldJoinChallenge makes the load join by ChallengeId before reading the detail.
        /// </summary>
        public class Navigation
        {
            public Guid ChallengeId { get; set; }
            public string SerializedChallenge { get; set; }
            public bool ShouldJoinChallenge { get; set; }
        }

        #endregion
    }
}
