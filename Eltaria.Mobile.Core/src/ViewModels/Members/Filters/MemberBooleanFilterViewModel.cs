/*
 * A checkbox filter for the members list. The constructor parses the filter value string as a
 * boolean to set IsChecked. SelectCommand writes IsChecked back into the filter value, swaps that
 * value in the parent's filters and reloads members through the parent.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Core.ViewModels.Base;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Members.Filters
{
    public class MemberBooleanFilterViewModel : MemberFilterViewModel
    {
        #region Fields
        private MembersFiltersViewModel _parent;
        private bool _isChecked;
        private MembersFilterValueSdo _filterValue;
        #endregion

        #region Properties
        public IMvxAsyncCommand SelectCommand
            => new MvxAsyncCommand(DoSelect);
        public MembersFiltersViewModel Parent { get => _parent; set => SetProperty(ref _parent, value); }
        public bool IsChecked { get => _isChecked; set => SetProperty(ref _isChecked, value); }

        #endregion

        #region Constructors
        public MemberBooleanFilterViewModel(MembersFiltersViewModel parent, BooleanAvailableMembersFilterSdo filter)
            : base(AvailableMembersFilterTypeSdo.Boolean)
        {
            _filterValue = filter.Value;
            Label = filter.Label;
            Parent = parent;

            // bool.TryParse accepts "true" or "False" in any case, and anything else, including
            // null or "yes", leaves isState false, so the box starts unchecked.
            bool.TryParse(filter.Value.Value, out bool isState);
            if (isState)
            {
                IsChecked = true;
                return;
            }

            IsChecked = false;
        }


        #endregion

        #region Private methods
        private Task DoSelect()
        {
            try
            {
                // The value is taken out of the parent before it changes and added back
                // afterwards. IsChecked.ToString() writes "True" or "False", which the
                // constructor's TryParse reads back.
                Parent.RemoveFilter(_filterValue);
                _filterValue.Value = IsChecked.ToString();
                Parent.AddFilter(_filterValue);
                return Parent.LoadMembersCommand.ExecuteAsync();
            }
            catch (System.Exception ex)
            {
                // Only exceptions thrown before the reload task is returned land here; a fault
                // inside that task is not caught by this block.
                this.ManageViewModelException(ex);
            }
            return Task.CompletedTask;
        }
        #endregion
    }

}
