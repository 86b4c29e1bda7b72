/*
 * Shows the current user's badges as a list of grouped sub-view-models and opens a badge's detail
 * page when one is clicked. Initialize runs one load, and the refresh command runs another with
 * forceRefresh set. Both go through LoadData, where the shared IsLoading flag makes a call that
 * starts during a running load return at once.
 */
using System.Linq.Expressions;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Eltaria.DataObject.Badge;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Badges;
using Eltaria.Mobile.Core.Services.Badges;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resilience;

namespace Eltaria.Mobile.Core.ViewModels.Badges;

public class BadgesViewModel : BaseViewModel
{
    private IList<BadgeFrontListViewModel> _badges;
    private bool _hasNoBadge;

    #region INIT METHODS
    
    public override Task Initialize()
    {
        return InitializeLogic();
    }

    public override void ViewAppeared() {
        this.IsBottomNavigationVisible(false);
        base.ViewAppeared();
    }
    
    #endregion
    
    #region COMMANDS
    
    public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);
    public IMvxAsyncCommand<MyBadgeSdo> BadgeClickedCommand => 
        new MvxAsyncCommand<MyBadgeSdo>(DoBadgeClicked);
    
    #endregion
    
    #region PROPERTIES AND GETTERS
    
    public string TxtNoBadgesLabel => EmbeddedResources.Badges.TxtNoBadgesLabel;
    public IList<BadgeFrontListViewModel> Badges
    {
        get => _badges;
        set
        {
            _badges = value;
            // HasNoBadge is true when no group holds a badge. An empty list gives true, and so do
            // two groups that each have Count 0; one badge in any group gives false.
            HasNoBadge = !_badges.Any(b => b.Badges.Count > 0);
            RaisePropertyChanged(() => Badges);
        }
    }
    public bool HasNoBadge
    {
        set => SetProperty(ref _hasNoBadge, value);
        get => _hasNoBadge;
    }

    #endregion
    
    #region BUSSINESS LOGIC

    private Task InitializeLogic()
    {
        return LoadData();
    }
    
    private async Task LoadData(bool forceRefresh = false)
    {
        // A load already in progress turns this call into a no-op, so a refresh pulled during the
        // initial load is dropped rather than queued.
        if (IsLoading)
        {
            return;
        }

        IsLoading = IsBusy = true;
        // IsLoading is set before this check and cleared on the early return, so the guard above
        // does not stay set when badges are disabled for the company.
        if (!EltariaApp.Instance.CurrentCompanyParameters.IsBadgeEnabled)
        {
            IsLoading = IsBusy = false;
            return;
        }

        try
        {
            // forceRefresh is passed straight to the service; within this class only DoRefresh
            // passes true.
            var resp = await BadgesService.Instance.GetMyBadgesAsync(CancellationToken, forceRefresh);

            Badges = resp?.ToBadgeFrontListViewModels(this);
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
        finally
        {
            // The flags are cleared here on success and on error alike, which lets the next load
            // get past the IsLoading guard.
            IsLoading = IsBusy = false;
        }
    }
    
    private async Task DoRefresh()
    {
        // When offline, the refresh returns without calling LoadData, so the current list stays on
        // screen.
        if (!ResilienceService.Instance.IsConnected)
        {
            return;
        }
        await LoadData(true);
    }
    
    private Task DoBadgeClicked(MyBadgeSdo badge)
    {
        // Only the badge's Id is carried to the detail page.
        return ((IMvxNavigationService)NavigationService.Instance).Navigate<BadgeDetailViewModel, BadgeDetailViewModel.Navigation>(
            new BadgeDetailViewModel.Navigation
            {
                BadgeId = badge.Id
            });
    }

    #endregion
}
