/*
 * Shows the items of one wall of fame, lets the user filter them by period and by group, and opens
 * a detail page for a clicked item. PrepareImpl stores the navigation argument before Initialize
 * runs. Initialize then takes the wall from that argument or, when the summary reports exactly one
 * wall, from the summary. LoadData makes the first request with filter building turned on and sets
 * up title, theme, selectors and items. Later group choices go through DoWofItemRefreshClicked,
 * which reuses the stored Filter, group and period and replaces only the items.
 */
using System.Linq.Expressions;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Eltaria.DataObject.UserGroup;
using Eltaria.DataObject.WallOfFame;
using Eltaria.DataObject.WallOfFame.Api;
using Eltaria.DataObject.WallOfFame.Filters;
using Eltaria.DataObject.WallOfFame.Theme;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Groups;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Badges;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.WoF;

namespace Eltaria.Mobile.Core.ViewModels.Badges;

public class WallOfFameBadgesViewModel : BaseViewModel<WallOfFameBadgesViewModel.Navigation>, IRegistrationGroupPicker
{
    /// <summary>
    /// Navigation argument. When Wof is set, it decides which wall is shown and supplies its name,
    /// description, image and theme before the first request.
    /// </summary>
    public class Navigation
    {
        public WallOfFameFrontItem Wof { get; set; }
    }
    
    #region INIT VARIABLES

    public TaskCompletionSource<object> CloseCompletionSource { get; set; }
    private Guid _wofId;
    private IList<WofBadgeItemViewModel> _wofItems;
    private List<WallOfFameTimingPeriodFilterSdo> _periodSelectorDatas;
    private List<string> _periodSelectorDatasNames;
    private WallOfFameTimingPeriodFilterSdo _selectedPeriodSelectorData;
    private WallOfFameFrontSettingsSdo _featureSetting;
    private WofThemeVarsSdo _wofTheme;
    private WofFiltersSdo _filter;
    private bool _hasNoWofBadge;
    private bool _shouldDisplayNoContentLabel;
    private bool _isAudienceSelectorVisible;
    private bool _isRangeSelectorVisible;
    private bool _shouldDisplaySelectors;
    private string _title;
    private string _description;
    private string _wofImage;
    private List<HierarchicalGroupExtendedSdo> _groups;
    private HierarchicalGroupExtendedSdo _selectedGroup;
    private Navigation _navigation;
    
    #endregion

    #region INIT METHODS
    
    public override Task Initialize()
    {
        return InitializeLogic();
    }
    
    #endregion
    
    #region COMMANDS
    public IMvxAsyncCommand<WofBadgeItemViewModel> WOFItemClickedCommand => new MvxAsyncCommand<WofBadgeItemViewModel>(DoWofItemClicked);
    public IMvxCommand ShowGroupPickerCommand => new MvxCommand(DoShowGroupPicker);
    public IMvxCommand ChooseGroupCommand => new MvxCommand<HierarchicalGroupExtendedSdo>(DoChooseGroup);
    public IMvxAsyncCommand WOFItemRefreshCommand => new MvxAsyncCommand(DoWofItemRefreshClicked);
    #endregion

    #region PROPERTIES AND GETTERS

    public string TxtNoWofBadgesLabel => EmbeddedResources.Badges.TxtNoWofBadgesLabel;
    public Guid WofId
    {
        set => SetProperty(ref _wofId, value);
        get => _wofId;
    }
    public IList<WofBadgeItemViewModel> WofItems
    {
        get => _wofItems;
        set
        {
            _wofItems = value;
            // HasNoWofBadge follows the assigned list, so an empty list gives true.
            HasNoWofBadge = !_wofItems.Any();
            RaisePropertyChanged(() => WofItems);
        }
    }

    public List<WallOfFameTimingPeriodFilterSdo> PeriodSelectorDatas
    {
        set => SetProperty(ref _periodSelectorDatas, value);
        get => _periodSelectorDatas;
    }

    public List<string> PeriodSelectorDatasNames
    {
        set => SetProperty(ref _periodSelectorDatasNames, value);
        get => _periodSelectorDatasNames;
    }
    
    public WallOfFameTimingPeriodFilterSdo SelectedPeriodSelectorData
    {
        set => SetProperty(ref _selectedPeriodSelectorData, value);
        get => _selectedPeriodSelectorData;
    }
    public WallOfFameFrontSettingsSdo FeatureSetting
    {
        set => SetProperty(ref _featureSetting, value);
        get => _featureSetting;
    }
    public WofThemeVarsSdo WofTheme
    {
        set => SetProperty(ref _wofTheme, value);
        get => _wofTheme;
    }
    /// <summary>
    /// Holds the filters that the server builds on the first load. LoadData fills it only while it
    /// is still null, so later loads keep the first set.
    /// </summary>
    public WofFiltersSdo Filter
    {
        set => SetProperty(ref _filter, value);
        get => _filter;
    }

    public bool HasNoWofBadge
    {
        set => SetProperty(ref _hasNoWofBadge, value);
        get => _hasNoWofBadge;
    }
    public bool ShouldDisplayNoContentLabel
    {
        set => SetProperty(ref _shouldDisplayNoContentLabel, value);
        get => _shouldDisplayNoContentLabel;
    }
    
    public bool IsAudienceSelectorVisible 
    {
        set => SetProperty(ref _isAudienceSelectorVisible, value);
        get => _isAudienceSelectorVisible;
    }

    public bool IsRangeSelectorVisible 
    {
        set => SetProperty(ref _isRangeSelectorVisible, value);
        get => _isRangeSelectorVisible;
    }

    public bool ShouldDisplaySelectors 
    {
        set => SetProperty(ref _shouldDisplaySelectors, value);
        get => _shouldDisplaySelectors;
    }
    
    public string Title
    {
        set => SetProperty(ref _title, value);
        get => _title;
    }

    public string Description
    {
        set => SetProperty(ref _description, value);
        get => _description;
    }

    public string WofImage
    {
        set => SetProperty(ref _wofImage, value);
        get => _wofImage;
    }
    public List<HierarchicalGroupExtendedSdo> Groups
    {
        set => SetProperty(ref _groups, value);
        get => _groups;
    }

    public HierarchicalGroupExtendedSdo SelectedGroup
    {
        set => SetProperty(ref _selectedGroup, value);
        get => _selectedGroup;
    }
    
    #endregion
    
    #region BUSSINESS LOGIC

    protected override void PrepareImpl(Navigation parameter)
    {
        _navigation = parameter;
    }

    /// <summary>
    /// The summary is fetched every time, even when the navigation argument already names a wall;
    /// it decides the wall only when no argument was given. If there is no argument and the summary
    /// does not show a single wall with an id, nothing is loaded and the page stays empty.
    /// </summary>
    private async Task InitializeLogic()
    {
        var wofSummary = await WallOfFameService.Instance.GetWofSummary();
        if (_navigation?.Wof is { } wof)
        {
            // These values from the navigation argument show until LoadData replaces them with the
            // ones in the response.
            Title = !string.IsNullOrWhiteSpace(wof.WofName) ? wof.WofName : EmbeddedResources.Badges.TxtWofTitleLabel;
            Description = !string.IsNullOrWhiteSpace(wof.WofDesc) ? wof.WofDesc : EmbeddedResources.Badges.TxtWofDescLabel;
            WofImage = wof.WofImageUrl;
            WofId = wof.WofId;
            WofTheme = wof.WofTheme?.WofThemeVars;
            // The true here is initialLoad, which asks the server to build the filters;
            // forceRefresh stays false.
            await LoadData(true);
        }
        else if(wofSummary?.WofCount == 1 && wofSummary.WofId.HasValue)
        {
            WofId = wofSummary.WofId.Value;
            WofTheme = wofSummary.WofTheme?.WofThemeVars;
            await LoadData(true);
        }
    }
    
    public async Task CleanVM()
    {
        await ((IMvxNavigationService)NavigationService.Instance).Close(this);
    }

    /// <summary>
    /// This is the initial-load path. It requests with no group, period or custom dates and fills
    /// every part of the page from the response.
    /// </summary>
    private async Task LoadData(bool initialLoad, bool forceRefresh = false)
    {
        IsLoading = IsBusy = true;
        // The period lists are reset before the badge-enabled check, so a disabled feature leaves
        // both selectors empty.
        PeriodSelectorDatas = new List<WallOfFameTimingPeriodFilterSdo>();
        PeriodSelectorDatasNames = new List<string>();
        if (!EltariaApp.Instance.CurrentCompanyParameters.IsBadgeEnabled)
        {
            IsLoading = IsBusy = false;
            return;
        }

        try
        {
            var wofBadges = await UpdateWofBadges(default, default, default, default, initialLoad, forceRefresh);
            // A null response returns early. The finally block still clears the busy flags, and
            // the earlier title and items remain.
            if (wofBadges == null)
                return;
            
            Title = !string.IsNullOrWhiteSpace(wofBadges.WallOfFame?.Name) ? wofBadges.WallOfFame.Name : EmbeddedResources.Badges.TxtWofTitleLabel;
            Description = !string.IsNullOrWhiteSpace(wofBadges.WallOfFame?.Description) ? wofBadges.WallOfFame.Description : EmbeddedResources.Badges.TxtWofDescLabel;
            if (!string.IsNullOrEmpty(wofBadges.WallOfFame?.ImageShort))
            {
                // ImageShort is a short media id that the CDN service turns into a full URL; when
                // it is empty, the image from the navigation argument is kept.
                WofImage = ImageCdnService.GetMediaUrlFromShortId(wofBadges.WallOfFame?.ImageShort);
            }

            Filter ??= wofBadges.WofFilters;
            WofTheme = wofBadges.WofTheme?.WofThemeVars;
            
            IsAudienceSelectorVisible = Filter.DisplayGroupSelector;
            IsRangeSelectorVisible = Filter.DisplayPeriodSelector;
            // The selector bar shows when either selector is enabled.
            ShouldDisplaySelectors = IsAudienceSelectorVisible || IsRangeSelectorVisible;

            // Items are replaced only when the response has some, so an empty response keeps any
            // earlier list, and the label below is decided from that list.
            if (wofBadges.WofItems is not null && wofBadges.WofItems.Any())
            {
                WofItems = wofBadges.WofItems.ToViewModels(this).ToList();
            }

            // True when no list was ever set or the current list is empty.
            ShouldDisplayNoContentLabel = WofItems is null || !WofItems.Any();

            if (IsRangeSelectorVisible)
            {
                LoadPeriod(wofBadges);
            }

            if (IsAudienceSelectorVisible)
            {
                LoadGroups(wofBadges);
            }
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
        finally
        {
            IsLoading = IsBusy = false;
        }
    }

    /// <summary>
    /// Picks the selected period in this order: a selection already made is kept, otherwise the
    /// entry whose Period equals the settings' DefaultSelectedPeriod, otherwise the first entry.
    /// For example, with entries week and month and a default of month, a first load selects month;
    /// with no FeatureSettings it selects week.
    /// </summary>
    private void LoadPeriod(BadgeWallOfFameListResponseSdo wofBadges)
    {
        PeriodSelectorDatas = Filter.PeriodSelectorData?.ToList();
        if (PeriodSelectorDatas != null) 
            PeriodSelectorDatasNames = PeriodSelectorDatas.Select(period => period.Text).ToList();

        if (wofBadges.FeatureSettings != null)
        {
            FeatureSetting = wofBadges.FeatureSettings;
            SelectedPeriodSelectorData ??= PeriodSelectorDatas.FirstOrDefault(period => period.Period == wofBadges.FeatureSettings.DefaultSelectedPeriod);
        }
        
        SelectedPeriodSelectorData ??= PeriodSelectorDatas.FirstOrDefault();
    }

    /// <summary>
    /// Adds each entry of Filter.GroupSelectorData to Groups, creating the list on first use. The
    /// as cast yields a null entry for any element that is not a HierarchicalGroupExtendedSdo.
    /// SelectedGroup is then resolved from the response's GroupId against these groups through
    /// GetInsidedGroup.
    /// </summary>
    private void LoadGroups(BadgeWallOfFameListResponseSdo wofBadges)
    {
        Groups ??= new List<HierarchicalGroupExtendedSdo>();
        for (var j = 0; j < Filter.GroupSelectorData.Count; j++)
        {
            Groups.Add(Filter.GroupSelectorData.ElementAt(j) as HierarchicalGroupExtendedSdo);
        }
        if (wofBadges is not null)
            SelectedGroup = wofBadges.GroupId.GetInsidedGroup(Groups);
    }
    
    /// <summary>
    /// Builds the request for the wall held in WofId, so WofId must be set first. BuildWofFilters
    /// mirrors IsInitialCall: it is true only from LoadData and false from the refresh, which keeps
    /// the stored Filter. A null group, period or date leaves that criterion unset in the request.
    /// </summary>
    private Task<BadgeWallOfFameListResponseSdo> UpdateWofBadges(Guid? _groupId, WallOfFameTimingPeriodSdo? _timingPeriod, DateTime? _customStartInUtc, DateTime? _customEndInUtc, bool IsInitialCall, bool forceRefresh = false)
    {
        var request = new WallOfFameEndpointRequestSdo
        {
            GroupId = _groupId,
            TimingPeriod = _timingPeriod,
            CustomStartInUtc = _customStartInUtc,
            CustomEndInUtc = _customEndInUtc,
            BuildWofFilters = IsInitialCall
        };
        
        return WallOfFameService.Instance.GetMyWofBadgesAsync(CancellationToken, WofId, request, forceRefresh);
    }

    private Task DoWofItemClicked(WofBadgeItemViewModel wofBadge)
    {
        // The detail page receives the current wall, the clicked item's UniqueKey as the podium
        // key, and the current period, filters, selected group, group list and theme. It therefore
        // opens with the same selection as this list.
        return ((IMvxNavigationService)NavigationService.Instance).Navigate<WallOfFameDetailViewModel, WallOfFameDetailViewModel.Navigation>(
            new WallOfFameDetailViewModel.Navigation
            {
                WofId = WofId,
                PodiumKey = wofBadge.WofItem.UniqueKey,
                Badge = wofBadge,
                PeriodFilter = SelectedPeriodSelectorData,
                BadgeFilters = Filter,
                SelectedGroupFilter = SelectedGroup,
                Groups = Groups,
                WofTheme = WofTheme
            });
    }
    
    private void DoShowGroupPicker()
    {
        // This view model is passed as the IRegistrationGroupPicker together with the loaded
        // Groups.
        XService.Instance.RegisterModalNavigationClient.ShowChooseGroup(this, Groups);
    }
    
    /// <summary>
    /// Stores the chosen group and starts a refresh with it. The task from ExecuteAsync is not
    /// awaited, so this method returns before the new items arrive.
    /// </summary>
    public void DoChooseGroup(HierarchicalGroupExtendedSdo group)
    {
        SelectedGroup = group;
        WOFItemRefreshCommand.ExecuteAsync();
    }
    
    /// <summary>
    /// Requests items for the selected group and period with filter building turned off. Only
    /// IsLoading is toggled here, not IsBusy.
    /// </summary>
    private async Task DoWofItemRefreshClicked()
    {
        try
        {
            IsLoading = true;
            var wofBadges = await UpdateWofBadges(
                SelectedGroup?.Id, 
                SelectedPeriodSelectorData?.Period, 
                default, 
                default, 
                IsInitialCall: false);
            // A null result leaves the previous items on screen.
            if (wofBadges != null)
            {
                // A response with null items gives an empty list, so the no-content label shows
                // instead of the old items.
                WofItems = wofBadges.WofItems?.ToViewModels(this).ToList() ?? new List<WofBadgeItemViewModel>();
                ShouldDisplayNoContentLabel = !WofItems.Any();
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

    #endregion
}
