/*
 * Holds one selectable option inside an invitation filter group. Its label and filter value are
 * copied from the available filter item, and it keeps a back reference to the owning group. Every
 * property raises change notification, so the view updates when the group flips IsSelected.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Invitation;

namespace Eltaria.Mobile.Core.ViewModels.Invitations.Filters
{
    public class InvitationListItemFilterViewModel : MvxNotifyPropertyChanged
    {
        private InvitationFilterViewModel _parent;
        private string _label;
        private bool _isSelected;
        private InvitationFilterValueSdo _value;

        public InvitationFilterViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }

        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public InvitationFilterValueSdo Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        /// <summary>
        /// The caller sets the starting selection state here, and the group later toggles it in
        /// DoSelectFilter.
        /// </summary>
        public InvitationListItemFilterViewModel(InvitationFilterViewModel parent, InvitationAvailableFilterItemSdo filter, bool isSelected)
        {
            Label = filter.Label;
            Parent = parent;
            Value = filter.Value;
            IsSelected = isSelected;
        }
    }
}
