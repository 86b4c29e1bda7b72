/*
 * Receives the hierarchical group chosen in a registration group picker.
 */
using Eltaria.DataObject.UserGroup;

namespace Eltaria.Mobile.Core.ViewModels.Groups
{
    public interface IRegistrationGroupPicker
    {
        void DoChooseGroup(HierarchicalGroupExtendedSdo group);
    }
}
