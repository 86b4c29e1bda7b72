/*
 * A single-choice list filter. The constructor builds item view models from the available options
 * and passes in the first option whose Type and SubType match a default. It tracks whichever item
 * comes back selected in _selectedFilter. Picking a different item swaps the parent's filter value
 * and reloads members, while picking the current item does nothing.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Extensions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Members.Filters
{
    public class MemberListFilterViewModel : MemberFilterViewModel
    {
        #region Fields
        private ObservableCollection<MembersListItemFilterViewModel> _items;
        private MembersFiltersViewModel _parent;
        private MembersListItemFilterViewModel _selectedFilter;
        #endregion

        #region Properties
        public IMvxAsyncCommand<MembersListItemFilterViewModel> SelectFilterCommand
            => new MvxAsyncCommand<MembersListItemFilterViewModel>(DoSelectFilter);
        public ObservableCollection<MembersListItemFilterViewModel> Items { get => _items; set => SetProperty(ref _items, value); }
        public MembersFiltersViewModel Parent { get => _parent; set => SetProperty(ref _parent, value); }

        #endregion

        #region Constructors
        public MemberListFilterViewModel(MembersFiltersViewModel parent, string label,
            IEnumerable<ListItemAvailableMembersFilterSdo> availableFilters,
            IEnumerable<MembersFilterValueSdo> defaultSelectedFilters
            )
            : base(AvailableMembersFilterTypeSdo.List)
        {
            Parent = parent;
            Label = label;

            // Materialized once because the options are enumerated both here and in ToViewModels.
            var avFilters = availableFilters as IList<ListItemAvailableMembersFilterSdo> ?? availableFilters.ToList();
            var values = avFilters.Safe().Select(i => i.Value);
            // Intersect keeps values from avFilters in their own order, and the comparer is keyed
            // on Type and SubType only; FirstOrDefault gives null when no default matches.
            var select = values.Intersect(defaultSelectedFilters, new GenericComparer<MembersFilterValueSdo>(
                i => new { i.Type, i.SubType })).FirstOrDefault();

            Items = new ObservableCollection<MembersListItemFilterViewModel>(avFilters.ToViewModels(this, select));
            // Zero or one item sets IsEmpty to true, and two or more set it to false; Count <= 1
            // already covers the zero case.
            IsEmpty = !Items.Safe().Any()
                      || Items.Safe().Count <= 1;

            _selectedFilter = Items.Safe().FirstOrDefault(i => i.IsSelected);
        }

        /// <summary>
        /// This marks the item at index as selected and tracks it, without updating the parent's
        /// filters or other items' IsSelected. An index out of range makes ElementAt throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void InitSelectedFilter(int index)
        {
            Items.ElementAt(index).IsSelected = true;
            _selectedFilter = Items.ElementAt(index);
        }
        #endregion

        #region Private methods
        private Task DoSelectFilter(MembersListItemFilterViewModel filter)
        {
            // On the first selection there is nothing to remove, so the value is only added.
            if (_selectedFilter == null)
            {
                _selectedFilter = filter;
                _selectedFilter.IsSelected = true;
                Parent.AddFilter(_selectedFilter.Value);
                return Parent.LoadMembersCommand.ExecuteAsync();
            }

            // When the values differ per IsSameAs, the old item is deselected and its value
            // removed before the new value is added and members are reloaded.
            if (!_selectedFilter.Value.IsSameAs(filter.Value))
            {
                _selectedFilter.IsSelected = false;
                Parent.RemoveFilter(_selectedFilter.Value);
                _selectedFilter = filter;
                _selectedFilter.IsSelected = true;
                Parent.AddFilter(_selectedFilter.Value);
                return Parent.LoadMembersCommand.ExecuteAsync();
            }

            // Tapping the item already selected neither deselects it nor reloads.
            return Task.CompletedTask;
        }
        #endregion

    }

}
