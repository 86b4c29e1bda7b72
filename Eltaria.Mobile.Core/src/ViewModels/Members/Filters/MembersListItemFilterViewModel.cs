/*
 * One selectable option within a list filter. It copies its label and value from the available
 * filter entry and holds an IsSelected flag. The owning MemberListFilterViewModel flips that flag
 * as the user picks options, and it alone talks to the members filter parent. Each property raises
 * change notifications so views can bind to it.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.User.MembersDirectory;

namespace Eltaria.Mobile.Core.ViewModels.Members.Filters
{
    public class MembersListItemFilterViewModel : MvxNotifyPropertyChanged
    {
        #region Fields
        private MemberListFilterViewModel _parent;
        private string _label;
        private bool _isSelected;
        private MembersFilterValueSdo _value;
        #endregion

        #region Properties
        public MemberListFilterViewModel Parent { get => _parent; set => SetProperty(ref _parent, value); }
        public string Label { get => _label; set => SetProperty(ref _label, value); }
        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

        public MembersFilterValueSdo Value { get => _value; set => SetProperty(ref _value, value); }
        #endregion


        #region Constructors
        /// <summary>
        /// isSelected comes from the caller, which decides the initial selection.
        /// </summary>
        public MembersListItemFilterViewModel(MemberListFilterViewModel parent, ListItemAvailableMembersFilterSdo filter, bool isSelected)
        {
            Label = filter.Label;
            Parent = parent;
            Value = filter.Value;
            IsSelected = isSelected;
        }
        #endregion
    }

}
