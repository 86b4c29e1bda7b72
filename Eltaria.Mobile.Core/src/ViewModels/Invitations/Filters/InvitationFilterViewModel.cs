/*
 * Models one single-choice group of invitation filters. The constructor builds option view models
 * from the available filters, passes along a default that matches, and records which option came
 * out selected. Picking a different option moves the selection and keeps the parent's active
 * filters in step. It then closes the filter menu and reloads invitations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Invitation;
using System.Collections.ObjectModel;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;

namespace Eltaria.Mobile.Core.ViewModels.Invitations.Filters
{
    public class InvitationFilterViewModel : MvxNotifyPropertyChanged
    {
        private ObservableCollection<InvitationListItemFilterViewModel> _items;
        private InvitationsFiltersViewModel _parent;
        private string _label;
        private InvitationListItemFilterViewModel _selectedFilter;

        public IMvxAsyncCommand<InvitationListItemFilterViewModel> SelectFilterCommand => new MvxAsyncCommand<InvitationListItemFilterViewModel>(DoSelectFilter);

        public ObservableCollection<InvitationListItemFilterViewModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public InvitationsFiltersViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }

        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public InvitationFilterViewModel() { }
        public InvitationFilterViewModel(InvitationsFiltersViewModel parent, string label, IEnumerable<InvitationAvailableFilterItemSdo> availableFilters, IEnumerable<InvitationFilterValueSdo> defaultSelectedFilters)
        {
            Parent = parent;
            Label = label;
            // Materializes the filters once so they are not enumerated twice. An input that is
            // already a list is used as is.
            var flist = availableFilters as IList<InvitationAvailableFilterItemSdo> ?? availableFilters.ToList();
            // Defaults match available values by Type and SubType only. The first available value
            // that matches wins, and with no match defaultFilter is null.
            var defaultFilter = flist.Safe().Select(i => i.Value).Intersect(defaultSelectedFilters, new GenericComparer<InvitationFilterValueSdo>(i => new { i.Type, i.SubType })).FirstOrDefault();
            Items = new ObservableCollection<InvitationListItemFilterViewModel>(flist.ToViewModels(this, defaultFilter));
            // Seeds the current selection from the built items, so a later pick knows which value
            // to remove from the parent.
            _selectedFilter = _items.Safe().FirstOrDefault(i => i.IsSelected);
        }

        private async Task DoSelectFilter(InvitationListItemFilterViewModel filter)
        {
            // First pick in this group: there is nothing to remove from the parent, so the value
            // is only added.
            if (_selectedFilter == null)
            {
                _selectedFilter = filter;
                _selectedFilter.IsSelected = true;
                Parent.AddFilter(_selectedFilter.Value);
                Parent.CloseFiltersMenuCommand.Execute();
                await Parent.LoadInvitationsCommand.ExecuteAsync();
            }
            else if (!_selectedFilter.Value.IsSameAs(filter.Value))
            {
                // Values are compared rather than items, so choosing the option that is already
                // selected does nothing, not even a reload. The old value is removed from the
                // parent before the new one is added.
                _selectedFilter.IsSelected = false;
                Parent.RemoveFilter(_selectedFilter.Value);
                _selectedFilter = filter;
                _selectedFilter.IsSelected = true;
                Parent.AddFilter(_selectedFilter.Value);
                Parent.CloseFiltersMenuCommand.Execute();
                await Parent.LoadInvitationsCommand.ExecuteAsync();
            }
        }
    }
}
