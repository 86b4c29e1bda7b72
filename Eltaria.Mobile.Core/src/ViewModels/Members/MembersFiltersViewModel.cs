/*
 * Holds the state of the member-filter menu and edits the members list request that it shares with
 * the hub view model. The constructor fills that request's filter list with the default selected
 * values and builds a filter view model for each available filter. AddFilter and RemoveFilter
 * change the shared request in place and reset paging to page 1 with 20 per page. Nothing reloads
 * until LoadMembersCommand closes the menu and asks the parent to load members.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using MvvmCross.Commands;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Core.Services.Members;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Members.Filters;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Logger.API.Base;

namespace Eltaria.Mobile.Core.ViewModels.Members;

public class MembersFiltersViewModel : BaseViewModel
{
    private IMembersHubViewModel? _parent;
    private ObservableCollection<MemberFilterViewModel>? _filters;
    private MembersListRequest? _currentMembersRequest;

    /// <summary>
    /// This command and the one below are built anew on every read of the property, so each binding
    /// gets its own instance.
    /// </summary>
    public IMvxCommand CloseFiltersMenuCommand => new MvxCommand(DoCloseFiltersMenu);

    public IMvxAsyncCommand LoadMembersCommand => new MvxAsyncCommand(DoLoadMembers);

    #region Properties

    /// <summary>
    /// Current parent viewmodel : used for commands
    /// </summary>
    public IMembersHubViewModel? Parent
    {
        get => _parent;
        set => SetProperty(ref _parent, value);
    }

    /// <summary>
    /// Available filters
    /// </summary>
    public ObservableCollection<MemberFilterViewModel>? Filters
    {
        get => _filters;
        set => SetProperty(ref _filters, value);
    }

    /// <summary>
    /// Current members requests being built
    /// </summary>
    public MembersListRequest? CurrentMembersRequest
    {
        get => _currentMembersRequest;
        set => SetProperty(ref _currentMembersRequest, value);
    }
    #endregion

    #region Constructors
    public MembersFiltersViewModel(IMembersHubViewModel parent, MembersListRequest currentMembersRequest,
        IEnumerable<AvailableMembersFilterSdo> availableFilters, IEnumerable<MembersFilterValueSdo> defaultSelectedFilters)
    {
        CurrentMembersRequest = currentMembersRequest;
        // This replaces any filters the passed request already had. ToList makes a new list, so
        // later Add and Remove calls change this list and not the caller's sequence.
        CurrentMembersRequest.Filters = defaultSelectedFilters.ToList();
        Parent = parent;
        // The request's filter list, now holding the defaults, is passed with this instance to
        // build the filter view models.
        Filters = new ObservableCollection<MemberFilterViewModel>(availableFilters.ToViewModels(this, CurrentMembersRequest.Filters));
    }
    #endregion

    #region Methods
    /// <summary>
    /// Adds a selected filter.
    /// </summary>
    /// <param name="filter"></param>
    public void AddFilter(MembersFilterValueSdo filter)
    {
        if (CurrentMembersRequest.Filters == null)
        {
            CurrentMembersRequest.Filters = new List<MembersFilterValueSdo>();
        }

        // A filter change restarts paging, so the next load asks for the first page of 20.
        // Duplicates are not checked, so adding an equal value twice stores it twice.
        CurrentMembersRequest.Count = 20;
        CurrentMembersRequest.Page = 1;
        CurrentMembersRequest.Filters.Add(filter);
    }

    /// <summary>
    /// Removes a selected filter.
    /// </summary>
    /// <param name="filter"></param>
    public void RemoveFilter(MembersFilterValueSdo filter)
    {
        // With no list there is nothing to remove, so an empty list is created and the method
        // returns without touching paging.
        if (CurrentMembersRequest.Filters == null)
        {
            CurrentMembersRequest.Filters = new List<MembersFilterValueSdo>();
            return;
        }

        CurrentMembersRequest.Count = 20;
        CurrentMembersRequest.Page = 1;
        // Matching uses IsSameAs, so an equal value from another instance still matches. Only the
        // first match is removed.
        var valueToRemove =
            CurrentMembersRequest.Filters.Safe()
                .FirstOrDefault(f => f.IsSameAs(filter));
        if (valueToRemove != null)
        {
            CurrentMembersRequest.Filters.Remove(valueToRemove);
        }
    }

    private void DoCloseFiltersMenu()
    {
        Parent.FiltersMenuVisibility = false;
    }

    private async Task DoLoadMembers()
    {
        try
        {
            // The menu is hidden before the load starts, so it stays hidden even if loading
            // throws. Any exception goes to ManageViewModelException.
            Parent.FiltersMenuVisibility = false;
            await Parent.LoadMembers();
        }
        catch (Exception ex)
        {
            this.ManageViewModelException(ex);
        }
    }
    #endregion
}
