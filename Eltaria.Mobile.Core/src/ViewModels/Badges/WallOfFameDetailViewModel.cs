/*
 * Shows one wall-of-fame badge ranking: a three-place podium, the ranked list below it, a
 * participant count, and optional period and group selectors. PrepareImpl stores the navigation
 * parameter, whose WofId and PodiumKey identify every request. Initialize then runs LoadPodium,
 * which seeds the badge header from the passed badge, fetches the detail through UpdateItem, and
 * splits the users into podium and list. LoadPeriod and LoadGroups fill the selectors only when
 * the response's filters enable them. Choosing a group, or running UpdateWofDatasCommand, goes
 * through DoUpdateWofDatas, which fetches again with the current selections and rebuilds the
 * podium and list but leaves the selectors as they were.
 */
using Eltaria.DataObject.WallOfFame;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Enums;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.WoF;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Badges;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Selectors;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Core.ViewModels.Groups;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Eltaria.DataObject.Filters;
using Eltaria.DataObject.WallOfFame.Api;
using Eltaria.DataObject.WallOfFame.Filters;
using Eltaria.DataObject.WallOfFame.Theme;
using System.ComponentModel;

namespace Eltaria.Mobile.Core.ViewModels.Badges
{
    /// <summary>
    /// Implements IRegistrationGroupPicker so it can hand itself to the group picker in
    /// DoShowGroupPicker. Its navigation parameter type is the nested Navigation class.
    /// </summary>
    public class WallOfFameDetailViewModel : BaseViewModel<WallOfFameDetailViewModel.Navigation>, IRegistrationGroupPicker
    {
        private BadgeWallOfFameDetailResponseSdo _wofBadgeDetail;
        /// <summary>
        /// Setting the detail also pushes its UserBanner into WofUserBanner, so the banner image
        /// and visibility follow every new response. This includes a null response, which hides the
        /// banner.
        /// </summary>
        public BadgeWallOfFameDetailResponseSdo WofBadgeDetail
        {
            get { return _wofBadgeDetail; }
            set
            {
                _wofBadgeDetail = value;
                WofUserBanner = _wofBadgeDetail?.UserBanner;
                RaisePropertyChanged(() => WofBadgeDetail);
            }
        }

        private WofUserBannerSdo _wofUserBanner;
        /// <summary>
        /// When a banner is set, its user's medium-size profile image URL is taken from the CDN
        /// service. A null banner only hides it and leaves the previous URL in place.
        /// </summary>
        public WofUserBannerSdo WofUserBanner
        {
            get { return _wofUserBanner; }
            set
            {
                _wofUserBanner = value;
                if (_wofUserBanner != null)
                {
                    WofUserBannerImageUrl = ImageCdnService.Instance.GetUserProfileImage(_wofUserBanner.User?.Id, Eltaria.DataObject.Media.MediaSize.Medium);
                }
                ShouldDisplayUserBanner = _wofUserBanner != null;
                RaisePropertyChanged(() => WofUserBanner);
            }
        }

        private string _wofUserBannerImageUrl;
        public string WofUserBannerImageUrl
        {
            get { return _wofUserBannerImageUrl; }
            set { SetProperty(ref _wofUserBannerImageUrl, value); }
        }

        private bool _shouldDisplayUserBanner;
        public bool ShouldDisplayUserBanner
        {
            get { return _shouldDisplayUserBanner; }
            set { SetProperty(ref _shouldDisplayUserBanner, value); }
        }

        private List<WallOfFameDetailUserViewModel> _users;
        /// <summary>
        /// Ranked users below the podium, ordered by Position. After a load it may also hold one
        /// separator row, inserted where the row numbers skip.
        /// </summary>
        public List<WallOfFameDetailUserViewModel> Users
        {
            get => _users;
            set => SetProperty(ref _users, value);
        }

        private List<WallOfFameDetailUserViewModel> _podiumUsers;
        /// <summary>
        /// Holds up to three top users by Position. It is null when the response's user list is
        /// null.
        /// </summary>
        public List<WallOfFameDetailUserViewModel> PodiumUsers
        {
            get => _podiumUsers;
            set => SetProperty(ref _podiumUsers, value);
        }

        private WallOfFameFrontItemSdo _wof;
        public WallOfFameFrontItemSdo Wof
        {
            get => _wof;
            set => SetProperty(ref _wof, value);
        }

        private string _podiumKey;
        /// <summary>
        /// PodiumKey and WofId come from the navigation parameter and are sent with every detail
        /// request in UpdateItem.
        /// </summary>
        public string PodiumKey
        {
            get => _podiumKey;
            set => SetProperty(ref _podiumKey, value);
        }

        private Guid _wofId;
        public Guid WofId
        {
            get => _wofId;
            set => SetProperty(ref _wofId, value);
        }

        private string _badgeTitle;
        public string BadgeTitle
        {
            get => _badgeTitle;
            set => SetProperty(ref _badgeTitle, value);
        }

        private string _badgeDescription;
        public string BadgeDescription
        {
            get => _badgeDescription;
            set => SetProperty(ref _badgeDescription, value);
        }

        private string _badgeImageUrl;
        public string BadgeImageUrl
        {
            get => _badgeImageUrl;
            set => SetProperty(ref _badgeImageUrl, value);
        }

        private string _participantsLabel;
        public string ParticipantsLabel
        {
            get => _participantsLabel;
            set => SetProperty(ref _participantsLabel, value);
        }

        private WallOfFameDetailUserViewModel _podiumFirstUser;
        /// <summary>
        /// Individual podium slots, read from PodiumUsers by index. A slot is null when there are
        /// too few users; for example, two users leave PodiumThirdUser null.
        /// </summary>
        public WallOfFameDetailUserViewModel PodiumFirstUser
        {
            get => _podiumFirstUser;
            set => SetProperty(ref _podiumFirstUser, value);
        }

        private WallOfFameDetailUserViewModel _podiumSecondUser;
        public WallOfFameDetailUserViewModel PodiumSecondUser
        {
            get => _podiumSecondUser;
            set => SetProperty(ref _podiumSecondUser, value);
        }

        private WallOfFameDetailUserViewModel _podiumThirdUser;
        public WallOfFameDetailUserViewModel PodiumThirdUser
        {
            get => _podiumThirdUser;
            set => SetProperty(ref _podiumThirdUser, value);
        }

        private List<WallOfFameTimingPeriodFilterSdo> _periodSelectorDatas;
        /// <summary>
        /// Period options from the response filters. PeriodSelectorDatasNames holds their Text
        /// values in the same order, for the selector display.
        /// </summary>
        public List<WallOfFameTimingPeriodFilterSdo> PeriodSelectorDatas
        {
            get { return _periodSelectorDatas; }
            set { SetProperty(ref _periodSelectorDatas, value); }
        }

        private List<string> _periodSelectorDatasNames;
        public List<string> PeriodSelectorDatasNames
        {
            get { return _periodSelectorDatasNames; }
            set { SetProperty(ref _periodSelectorDatasNames, value); }
        }

        private WallOfFameTimingPeriodFilterSdo _selectedPeriodSelectorData;
        /// <summary>
        /// Current period, sent as TimingPeriod in each request. It comes from navigation first,
        /// then the feature's default period, then the first option.
        /// </summary>
        public WallOfFameTimingPeriodFilterSdo SelectedPeriodSelectorData
        {
            get { return _selectedPeriodSelectorData; }
            set { SetProperty(ref _selectedPeriodSelectorData, value); }
        }

        private bool _shouldDisplaySelectors;
        public bool ShouldDisplaySelectors
        {
            get { return _shouldDisplaySelectors; }
            set { SetProperty(ref _shouldDisplaySelectors, value); }
        }

        private bool _shouldDisplayNoDataLabel;
        /// <summary>
        /// True only when both the podium and the list are empty after a load.
        /// </summary>
        public bool ShouldDisplayNoDataLabel
        {
            get => _shouldDisplayNoDataLabel;
            set => SetProperty(ref _shouldDisplayNoDataLabel, value);
        }

        private bool _shouldDisplayRank;
        /// <summary>
        /// Copied from the feature settings' DisplayUserRank and passed to ToViewModels when users
        /// are converted, so it must be set before the users are built.
        /// </summary>
        public bool ShouldDisplayRank
        {
            get => _shouldDisplayRank;
            set => SetProperty(ref _shouldDisplayRank, value);
        }

        private WallOfFameFrontSettingsSdo _featureSetting;
        public WallOfFameFrontSettingsSdo FeatureSetting
        {
            get => _featureSetting;
            set => SetProperty(ref _featureSetting, value);
        }

        private bool _isAudienceSelectorVisible;
        /// <summary>
        /// Selector visibility is computed in LoadPodium from the response filters.
        /// ShouldDisplaySelectors is true when either selector is visible.
        /// </summary>
        public bool IsAudienceSelectorVisible
        {
            get => _isAudienceSelectorVisible;
            set => SetProperty(ref _isAudienceSelectorVisible, value);
        }

        private bool _isRangeSelectorVisible;
        public bool IsRangeSelectorVisible
        {
            get => _isRangeSelectorVisible;
            set => SetProperty(ref _isRangeSelectorVisible, value);
        }

        private List<HierarchicalGroupExtendedSdo> _groups;
        /// <summary>
        /// Groups offered by the picker, taken from the navigation parameter or set to an empty
        /// list. SelectedGroup's Id is sent as GroupId in each request.
        /// </summary>
        public List<HierarchicalGroupExtendedSdo> Groups
        {
            get => _groups;
            set => SetProperty(ref _groups, value);
        }

        private HierarchicalGroupExtendedSdo _selectedGroup;
        public HierarchicalGroupExtendedSdo SelectedGroup
        {
            get => _selectedGroup;
            set => SetProperty(ref _selectedGroup, value);
        }

        private WofThemeVarsSdo _wofTheme;
        public WofThemeVarsSdo WofTheme
        {
            get => _wofTheme;
            set => SetProperty(ref _wofTheme, value);
        }

        /// <summary>
        /// Each getter builds a new command instance around its handler.
        /// </summary>
        public IMvxAsyncCommand UpdateWofDatasCommand => new MvxAsyncCommand(DoUpdateWofDatas);

        public IMvxCommand ShowGroupPickerCommand => new MvxCommand(DoShowGroupPicker);

        public IMvxCommand ChooseGroupCommand => new MvxCommand<HierarchicalGroupExtendedSdo>(DoChooseGroup);

        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowUserDetail);

        private Navigation _navigation;

        /// <summary>
        /// Parameter passed when navigating here. It carries the request identifiers, the theme,
        /// and the tapped badge for the initial header. It also carries an optional period,
        /// filters, selected group and group list from the previous screen.
        /// </summary>
        public class Navigation
        {
            public WofThemeVarsSdo WofTheme { get; set; }
            public Guid WofId { get; set; }
            public string PodiumKey { get; set; }
            public WofBadgeItemViewModel Badge { get; set; }
            public WallOfFameTimingPeriodFilterSdo PeriodFilter { get; set; }
            public WofFiltersSdo BadgeFilters { get; set; }
            public HierarchicalGroupExtendedSdo SelectedGroupFilter { get; set; }
            public List<HierarchicalGroupExtendedSdo> Groups { get; set; }
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            // Stored because LoadPodium, LoadGroups and later reloads all read it, so it has to be
            // set before Initialize runs.
            _navigation = parameter;

            PodiumKey = _navigation.PodiumKey;
            WofId = _navigation.WofId;
            WofTheme = _navigation.WofTheme;
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        private async Task InitializeLogic()
        {
            // The initial load passes true, so the first request may set BuildWofFilters.
            await LoadPodium(true);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            DoViewAppeared();
        }

        private void DoViewAppeared()
        {
            // Hides the bottom navigation each time the view appears, passing the method name
            // along as the caller tag.
            this.IsBottomNavigationVisible(false, nameof(DoViewAppeared));
        }

        private async Task LoadPodium(bool isInitialCall, bool forceRefresh = false)
        {
            // IsBusy covers the whole load and is cleared in finally, even when the request
            // throws.
            IsBusy = true;
            try
            {
                // The header starts from the badge passed in navigation, so it has values while
                // the request runs and also when the response has no WofItem. It is overwritten
                // below when a WofItem is returned.
                BadgeTitle = _navigation.Badge?.BadgeName;
                BadgeDescription = _navigation.Badge?.BadgeDesc;
                BadgeImageUrl = _navigation.Badge?.BadgeImage;

                // The lists are reset so rows from a previous load are not left in place while
                // fetching.
                PodiumUsers = new List<WallOfFameDetailUserViewModel>();
                Users = new List<WallOfFameDetailUserViewModel>();

                SelectedGroup = _navigation.SelectedGroupFilter;
                // When the previous screen supplied a period, it becomes the selection and
                // BuildWofFilters is sent as false. Otherwise BuildWofFilters follows
                // isInitialCall, which is true on the first load.
                if (_navigation.PeriodFilter != null && isInitialCall)
                {
                    SelectedPeriodSelectorData = _navigation.PeriodFilter;

                    WofBadgeDetail = await UpdateItem(SelectedGroup?.Id, SelectedPeriodSelectorData?.Period, null, null, false, forceRefresh);
                }
                else
                {
                    WofBadgeDetail = await UpdateItem(SelectedGroup?.Id, SelectedPeriodSelectorData?.Period, null, null, isInitialCall, forceRefresh);
                }

                // Filters passed from the previous screen replace those in the response, so the
                // selector visibility computed below follows them.
                if (_navigation.BadgeFilters != null)
                {
                    WofBadgeDetail.WofFilters = _navigation.BadgeFilters;
                }

                if (WofBadgeDetail != null)
                {
                    if (WofBadgeDetail.FeatureSettings != null)
                    {
                        ShouldDisplayRank = WofBadgeDetail.FeatureSettings.DisplayUserRank;
                    }

                    if (WofBadgeDetail.WofItem != null)
                    {
                        // The label picks one of three resources by count. Zero gives the
                        // no-participant text and 1 the singular format. Any other count, such as
                        // 12, gives the plural format with the number inserted.
                        ParticipantsLabel = WofBadgeDetail.WofItem.NbParticipants == 0
                            ? global::Eltaria.Mobile.EmbeddedResources.Badges.TxtWofNoParticipantLabel
                            : WofBadgeDetail.WofItem.NbParticipants == 1
                                ? string.Format(global::Eltaria.Mobile.EmbeddedResources.Badges.TxtWofParticipantLabel, WofBadgeDetail.WofItem.NbParticipants)
                                : string.Format(global::Eltaria.Mobile.EmbeddedResources.Badges.TxtWofParticipantsLabel, WofBadgeDetail.WofItem.NbParticipants);

                        Wof = WofBadgeDetail.WofItem;
                        BadgeTitle = Wof.Name;
                        BadgeDescription = Wof.Description;
                        BadgeImageUrl = Wof.Image;

                        // With more than three users, the three lowest Positions go to the podium
                        // and users with Position above 3 go to the list. With three or fewer, for
                        // example two, all of them go to the podium and the list is empty.
                        if (WofBadgeDetail.WofItem.Users?.Count > 3)
                        {
                            PodiumUsers = WofBadgeDetail.WofItem.Users
                                                        .OrderBy(u => u.Position)
                                                        .ToList().
                                                        GetRange(0, 3)
                                                        .ToViewModels(ShouldDisplayRank)
                                                        .ToList();
                            Users = WofBadgeDetail.WofItem.Users
                                                  .Where(u => u.Position > 3)
                                                  .OrderBy(u => u.Position)
                                                  .ToViewModels(ShouldDisplayRank)
                                                  .ToList();
                        }
                        else
                        {
                            PodiumUsers = WofBadgeDetail.WofItem.Users?
                                                        .OrderBy(u => u.Position)
                                                        .ToViewModels(ShouldDisplayRank)
                                                        .ToList();
                            Users = new List<WallOfFameDetailUserViewModel>();
                        }

                        // ElementAtOrDefault yields null for a missing slot, and the
                        // null-conditional operator covers a null PodiumUsers.
                        PodiumFirstUser = PodiumUsers?.ElementAtOrDefault(0);
                        PodiumSecondUser = PodiumUsers?.ElementAtOrDefault(1);
                        PodiumThirdUser = PodiumUsers?.ElementAtOrDefault(2);

                        // Walks a copy of Users so the live list can be changed inside the loop.
                        // When a row numbered above 3 is not followed by the next number, such as
                        // rows 4, 5, 9, a separator row built with true is inserted before 9. The
                        // list is changed in place, so the change is raised by hand. The loop
                        // stops at the first gap, so at most one separator is added.
                        if (Users.Safe().Any())
                        {
                            WallOfFameDetailUserViewModel previous = null;
                            foreach (var item in Users.ToList())
                            {
                                if (previous != null && previous.RowNumber > 3 && previous.RowNumber != item.RowNumber - 1)
                                {
                                    var index = Users.IndexOf(item);
                                    Users.Insert(index, new WallOfFameDetailUserViewModel(true));
                                    await RaisePropertyChanged(() => Users);
                                    break;
                                }
                                else
                                {
                                    previous = item;
                                }
                            }
                        }
                    }

                    // Each flag is true only when the filters explicitly enable it, so null
                    // filters leave both selectors hidden.
                    IsAudienceSelectorVisible = WofBadgeDetail.WofFilters?.DisplayGroupSelector == true ? WofBadgeDetail.WofFilters.DisplayGroupSelector : false;
                    ShouldDisplayNoDataLabel = (PodiumUsers == null || !PodiumUsers.Any()) && !Users.Any();
                    IsRangeSelectorVisible = WofBadgeDetail.WofFilters?.DisplayPeriodSelector == true ? WofBadgeDetail.WofFilters.DisplayPeriodSelector : false;
                    ShouldDisplaySelectors = IsAudienceSelectorVisible || IsRangeSelectorVisible;

                    // Selector data is loaded only for the selectors that are shown.
                    if (IsRangeSelectorVisible)
                    {
                        LoadPeriod(WofBadgeDetail);
                    }

                    if (IsAudienceSelectorVisible)
                    {
                        LoadGroups(WofBadgeDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void LoadPeriod(BadgeWallOfFameDetailResponseSdo wofBadges)
        {
            // Reads the view model's WofBadgeDetail rather than the argument; when called from
            // LoadPodium, the two are the same object.
            PeriodSelectorDatas = WofBadgeDetail.WofFilters?.PeriodSelectorData?.ToList();

            if (WofBadgeDetail.FeatureSettings != null)
            {
                FeatureSetting = WofBadgeDetail.FeatureSettings;
                ShouldDisplayRank = FeatureSetting.DisplayUserRank;
                // A period already chosen, such as one from navigation, is kept. Otherwise the
                // option whose Period equals the feature's DefaultSelectedPeriod is picked.
                if (SelectedPeriodSelectorData == null)
                {
                    SelectedPeriodSelectorData = PeriodSelectorDatas?.FirstOrDefault(period => period.Period == WofBadgeDetail.FeatureSettings.DefaultSelectedPeriod);
                }
            }

            if (PeriodSelectorDatas != null)
            {
                PeriodSelectorDatasNames = PeriodSelectorDatas?.Select(period => period.Text).ToList();
            }

            // As a last fallback, the first option is chosen, or null when there are no options.
            if (SelectedPeriodSelectorData == null)
            {
                SelectedPeriodSelectorData = PeriodSelectorDatas?.FirstOrDefault();
            }
        }

        private void LoadGroups(BadgeWallOfFameDetailResponseSdo wofBadges)
        {
            // Groups always ends up non-null here, so the picker gets at least an empty list.
            Groups = _navigation.Groups;

            if (Groups == null)
            {
                Groups = new List<HierarchicalGroupExtendedSdo>();
            }

            // Without a group from navigation, the selection is resolved from the response's
            // GroupId against the loaded groups through GetInsidedGroup.
            if (SelectedGroup == null)
            {
                SelectedGroup = wofBadges.GroupId.GetInsidedGroup(Groups);
            }
        }

        private Task<BadgeWallOfFameDetailResponseSdo> UpdateItem(Guid? _groupId, WallOfFameTimingPeriodSdo? _timingPeriod, DateTime? _customStartInUtc, DateTime? _customEndInUtc, bool IsInitialCall, bool forceRefresh)
        {
            // Custom start and end dates are null in every call in this class, so only GroupId and
            // TimingPeriod narrow the result.
            var request = new WallOfFameEndpointRequestSdo
            {
                GroupId = _groupId,
                TimingPeriod = _timingPeriod,
                CustomStartInUtc = _customStartInUtc,
                CustomEndInUtc = _customEndInUtc,
                BuildWofFilters = IsInitialCall
            };

            // The view model's CancellationToken is passed so the request can be cancelled with
            // it, and forceRefresh is passed through to the service.
            return WallOfFameService.Instance.GetMyWofBadgesDetailsAsync(this.WofId,this.PodiumKey,request, this.CancellationToken, forceRefresh);
        }

        private async Task DoUpdateWofDatas()
        {
            try
            {
                // Uses IsLoading rather than IsBusy, and requests without building filters or
                // forcing a refresh.
                IsLoading = true;
                var result = await UpdateItem(SelectedGroup?.Id, SelectedPeriodSelectorData?.Period, null, null, false, false);
                // A null result keeps the current data on screen.
                if (result != null)
                {
                    WofBadgeDetail = result;

                    if (WofBadgeDetail.FeatureSettings != null)
                    {
                        ShouldDisplayRank = WofBadgeDetail.FeatureSettings.DisplayUserRank;
                    }

                    // Uses the same podium, list and separator handling as LoadPodium, but the
                    // participants label and selector data are not recomputed here.
                    if (WofBadgeDetail.WofItem != null)
                    {
                        Wof = WofBadgeDetail.WofItem;
                        BadgeTitle = Wof.Name;
                        BadgeDescription = Wof.Description;
                        BadgeImageUrl = Wof.Image;

                        if (WofBadgeDetail.WofItem.Users?.Count > 3)
                        {
                            PodiumUsers = WofBadgeDetail.WofItem.Users
                                                        .OrderBy(u => u.Position)
                                                        .ToList()
                                                        .GetRange(0, 3)
                                                        .ToViewModels(ShouldDisplayRank)
                                                        .ToList();
                            Users = WofBadgeDetail.WofItem.Users
                                                  .Where(u => u.Position > 3)
                                                  .OrderBy(u => u.Position)
                                                  .ToViewModels(ShouldDisplayRank)
                                                  .ToList();
                        }
                        else
                        {
                            PodiumUsers = WofBadgeDetail.WofItem.Users?
                                                        .OrderBy(u => u.Position)
                                                        .ToViewModels(ShouldDisplayRank)
                                                        .ToList();
                            Users = new List<WallOfFameDetailUserViewModel>();
                        }

                        PodiumFirstUser = PodiumUsers?.ElementAtOrDefault(0);
                        PodiumSecondUser = PodiumUsers?.ElementAtOrDefault(1);
                        PodiumThirdUser = PodiumUsers?.ElementAtOrDefault(2);

                        if (Users.Safe().Any())
                        {
                            WallOfFameDetailUserViewModel previous = null;
                            foreach (var item in Users.ToList())
                            {
                                if (previous != null && previous.RowNumber > 3 && previous.RowNumber != item.RowNumber - 1)
                                {
                                    var index = Users.IndexOf(item);
                                    Users.Insert(index, new WallOfFameDetailUserViewModel(true));
                                    await RaisePropertyChanged(() => Users);
                                    break;
                                }
                                else
                                {
                                    previous = item;
                                }
                            }
                        }
                    }

                    ShouldDisplayNoDataLabel = (PodiumUsers == null || !PodiumUsers.Any()) && !Users.Any();
                }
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

        private void DoShowGroupPicker()
        {
            // Opens the group picker with the current Groups and this view model as the
            // IRegistrationGroupPicker.
            XService.Instance.RegisterModalNavigationClient.ShowChooseGroup(this, this.Groups);
        }

        /// <summary>
        /// Stores the chosen group and starts UpdateWofDatasCommand, which sends its Id as GroupId.
        /// The returned task is not awaited, so this method returns before the reload ends.
        /// </summary>
        public void DoChooseGroup(HierarchicalGroupExtendedSdo group)
        {
            SelectedGroup = group;

            UpdateWofDatasCommand.ExecuteAsync();
        }

        /// <summary>
        /// Delegates to the user profile service; userId may be null because the command takes a
        /// nullable Guid.
        /// </summary>
        private Task DoShowUserDetail(Guid? userId)
        {
            return UserProfileService.Instance.ShowUserProfile(userId);
        }
    }
}
