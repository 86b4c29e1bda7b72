/*
 * Holds the filter panel state for an invitations hub. The list request object supplied by the
 * caller is modified in place. At construction its filter list is replaced with the defaults, and
 * one item view model is built per available filter with access to this panel. AddFilter and
 * RemoveFilter edit that list and restart paging at page 1 with 10 items per page. The two
 * commands hide the panel through the parent, and the load command also asks the parent to reload.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation;
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.ViewModels.Invitations.Filters;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Invitations
{
    public class InvitationsFiltersViewModel : MvxNotifyPropertyChanged
    {
        #region Fields

        private IInvitationsHubViewModel _parent;
        private ObservableCollection<InvitationFilterViewModel> _filters;
        private InvitationListRequest _currentInvitationsRequest;

        #endregion

        #region Commands

        public IMvxCommand CloseFiltersMenuCommand => new MvxCommand(DoCloseFiltersMenu);
        public IMvxAsyncCommand LoadInvitationsCommand => new MvxAsyncCommand(DoLoadInvitations);
        #endregion

        #region Properties
        public IInvitationsHubViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }
        public ObservableCollection<InvitationFilterViewModel> Filters
        {
            get => _filters;
            set => SetProperty(ref _filters, value);
        }
        public InvitationListRequest CurrentInvitationsRequest
        {
            get => _currentInvitationsRequest;
            set => SetProperty(ref _currentInvitationsRequest, value);
        }
        #endregion
        #region Ctor
        public InvitationsFiltersViewModel(IInvitationsHubViewModel parent, InvitationListRequest currentInvitationsRequest, IEnumerable<AvailableInvitationFilterSdo> filters, IEnumerable<InvitationFilterValueSdo> defaultSelectedFilters)
        {


            CurrentInvitationsRequest = currentInvitationsRequest;
            // Any filters already on the request are discarded in favour of the defaults, and this
            // same list instance is the one handed to ToViewModels below.
            CurrentInvitationsRequest.Filters = defaultSelectedFilters.ToList();
            Parent = parent;
            Filters = new ObservableCollection<InvitationFilterViewModel>(filters.ToViewModels(this, CurrentInvitationsRequest.Filters));

        }
        #endregion
        #region Methods

        public void AddFilter(InvitationFilterValueSdo filter)
        {
            if (CurrentInvitationsRequest.Filters == null)
                CurrentInvitationsRequest.Filters = new List<InvitationFilterValueSdo>();
            // Any filter change restarts paging, so the next load asks for page 1 with 10 items
            // per page.
            CurrentInvitationsRequest.Count = 10;
            CurrentInvitationsRequest.Page = 1;
            CurrentInvitationsRequest.Filters.Add(filter);
        }

        public void RemoveFilter(InvitationFilterValueSdo filter)
        {
            // With no list there is nothing to remove, so an empty list is created and the paging
            // values are left unchanged.
            if (CurrentInvitationsRequest.Filters == null)
            {
                CurrentInvitationsRequest.Filters = new List<InvitationFilterValueSdo>();
                return;
            }
            CurrentInvitationsRequest.Count = 10;
            CurrentInvitationsRequest.Page = 1;
            // Matching uses IsSameAs rather than reference equality, and only the first match is
            // removed; if nothing matches, only the paging reset takes effect.
            var existingFilter = CurrentInvitationsRequest.Filters.Safe().FirstOrDefault(f => f.IsSameAs(filter));
            if (existingFilter != null)
                CurrentInvitationsRequest.Filters.Remove(existingFilter);
        }

        private void DoCloseFiltersMenu() => Parent.FiltersMenuVisibility = false;

        /// <summary>
        /// The menu is hidden before the reload starts, and the parent's task is returned so the
        /// command awaits the load.
        /// </summary>
        private Task DoLoadInvitations()
        {
            Parent.FiltersMenuVisibility = false;
            return Parent.LoadInvitations();
        }
        #endregion
    }
}
