using MvvmCross.ViewModels;
using Eltaria.DataObject.UserGroup;

namespace Eltaria.Mobile.Core.ViewModels.Access
{
    /// <summary>
    /// A group chosen in a registration group info, shown as a removable row. Its remove button asks
    /// the parent to drop the group.
    /// </summary>
    public class SelectedRegistrationGroupViewModel : MvxViewModel
    {
        public SelectedRegistrationGroupViewModel(HierarchicalGroupExtendedSdo group, CompanyUserRegistrationInfoViewModel parent)
        {
            Group = group;
            Parent = parent;
        }

        public HierarchicalGroupExtendedSdo Group { get; }

        public CompanyUserRegistrationInfoViewModel Parent { get; }

        public string Name => Group?.Name;
    }
}
