/*
 * Runs the sorting menu: the list of sort options, which option is selected, and the members
 * request shared with the hub. The constructor writes the default sort onto that request and
 * creates a separate view model as the selected item. Choosing a different option moves the
 * selected flag and resets paging to page 1 with 20 per page. It also writes the new sort to the
 * request, closes the menu and asks the parent to reload members.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Logger.API.Base;

namespace Eltaria.Mobile.Core.ViewModels.Members;

/// <summary>
/// Selectable sorting criterias menu viewmodel
/// </summary>
public class MembersSortingCriteriasViewModel : BaseViewModel
{
    private IMembersHubViewModel _parent;
    private ObservableCollection<MembersSortingViewModel>? _sortingCriterias;
    private MembersSortingViewModel? _selectedSortingCriteria;
    private MembersListRequest? _currentMembersRequest;

    /// <summary>
    /// Sorting criterias menu closing command
    /// </summary>
    public IMvxCommand CloseSortingCriteriasMenuCommand => new MvxCommand(DoCloseSortingCriteriasMenu);

    /// <summary>
    /// Like the close command, this is built anew on each read of the property.
    /// </summary>
    public IMvxAsyncCommand<MembersSortingViewModel> ChangeSortingCriteriaCommand => new MvxAsyncCommand<MembersSortingViewModel>(DoChangeSortingCriteria);

    #region Properties
    /// <summary>
    /// Current parent viewmodel : used for commands
    /// </summary>
    public IMembersHubViewModel Parent
    {
        get => _parent;
        set => SetProperty(ref _parent, value);
    }

    /// <summary>
    /// Available sorting criterias
    /// </summary>
    public ObservableCollection<MembersSortingViewModel>? SortingCriterias
    {
        get => _sortingCriterias;
        set => SetProperty(ref _sortingCriterias, value);
    }

    /// <summary>
    /// Selected sorting criteria
    /// </summary>
    public MembersSortingViewModel? SelectedSortingCriteria
    {
        get => _selectedSortingCriteria;
        set => SetProperty(ref _selectedSortingCriteria, value);
    }

    /// <summary>
    /// Current members request
    /// </summary>
    public MembersListRequest? CurrentMembersRequest
    {
        get => _currentMembersRequest;
        set => SetProperty(ref _currentMembersRequest, value);
    }
    #endregion

    #region Constructors
    public MembersSortingCriteriasViewModel(IMembersHubViewModel parent, MembersListRequest currentMembersRequest,
        IEnumerable<MembersSortValueSdo> availableSortingCriterias, MembersSortValueSdo? defaultSelectedSortingCriteria)
    {
        CurrentMembersRequest = currentMembersRequest;
        // This overwrites the request's sorting with the default, even when the default is null.
        CurrentMembersRequest.Sorting = defaultSelectedSortingCriteria;
        // With no default, nothing is selected, so the first choice takes the branch in
        // DoChangeSortingCriteria that needs no comparison.
        SelectedSortingCriteria = defaultSelectedSortingCriteria == null ? null : new MembersSortingViewModel(defaultSelectedSortingCriteria.Field, defaultSelectedSortingCriteria.Descending, true);
        Parent = parent;
        SortingCriterias = new ObservableCollection<MembersSortingViewModel>(availableSortingCriterias.ToViewModels(this, SelectedSortingCriteria));
    }
    #endregion

    #region Methods
    private void DoCloseSortingCriteriasMenu()
    {
        Parent!.SortingMenuVisibility = false;
    }

    /// <summary>
    /// Choosing the criterion that is already selected runs neither branch, so nothing changes and
    /// the menu stays open.
    /// </summary>
    private async Task DoChangeSortingCriteria(MembersSortingViewModel sortingCriteria)
    {
        // This is the first choice when nothing is selected, so there is no old item to uncheck.
        if (SelectedSortingCriteria == null)
        {
            sortingCriteria.IsSelected = true;
            SelectedSortingCriteria = sortingCriteria;
            // Count and Page are reset so the reload starts from the first page of 20 in the new
            // order.
            CurrentMembersRequest.Count = 20;
            CurrentMembersRequest.Page = 1;
            CurrentMembersRequest.Sorting = SelectedSortingCriteria.MemberSort;
            // The menu closes before the load is awaited. If loading fails, the error goes to
            // ManageViewModelException and the new selection stays in place.
            Parent!.SortingMenuVisibility = false;
            try
            {
                await Parent.LoadMembers();
            }
            catch (Exception ex)
            {
                this.ManageViewModelException(ex);
            }
            return;
        }
        // The comparison uses IsSameAs because SelectedSortingCriteria may be an instance
        // separate from the list items. The old item is unchecked first so only one shows as
        // selected.
        if (SelectedSortingCriteria.MemberSort.IsSameAs(sortingCriteria.MemberSort) != true)
        {
            SelectedSortingCriteria.IsSelected = false;
            sortingCriteria.IsSelected = true;
            SelectedSortingCriteria = sortingCriteria;
            CurrentMembersRequest.Count = 20;
            CurrentMembersRequest.Page = 1;
            CurrentMembersRequest.Sorting = SelectedSortingCriteria.MemberSort;
            Parent!.SortingMenuVisibility = false;
            try
            {
                await Parent!.LoadMembers();
            }
            catch (Exception ex)
            {
                this.ManageViewModelException(ex);
            }
        }
    }
    #endregion
}
