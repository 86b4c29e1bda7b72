using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Core.ViewModels.Access;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class HierarchicalGroupExtendedSdoExtensions
    {
        /// <summary>
        /// Convert an <see cref="HierarchicalGroupExtendedSdo"/> into a<see cref="SelectedRegistrationGroupViewModel"/>
        /// </summary>
        /// <param name="group"><see cref="HierarchicalGroupExtendedSdo"/> used to create the <see cref="SelectedRegistrationGroupViewModel"/></param>
        /// <param name="parent">Parent view model. Used to send notifications like AccessItemDataBusMessage</param>
        public static SelectedRegistrationGroupViewModel ToRegistrationViewModel(this HierarchicalGroupExtendedSdo group, CompanyUserRegistrationInfoViewModel parent)
        {
            return new SelectedRegistrationGroupViewModel(group, parent);
        }

        /// <summary>
        /// Find the group from a <see cref="HierarchicalGroupExtendedSdo.Children">list</see> of <see cref="HierarchicalGroupExtendedSdo"/>
        /// </summary>
        /// <param name="topGroup"><see cref="HierarchicalGroupExtendedSdo"/> where to search the group</param>
        public static HierarchicalGroupExtendedSdo? FindGroup(this HierarchicalGroupExtendedSdo topGroup, Guid groupToFind)
        {
            // The root is compared first, so a match on topGroup returns it without walking its
            // Children.
            if (topGroup.Id == groupToFind) return topGroup;

            // Depth-first search. Each child is compared before its subtree is searched, so a deep
            // match under an earlier child wins over a later sibling. If ids repeat, the first hit
            // in that order is returned. Children must be non-null on every node that is visited.
            foreach (var g in topGroup.Children)
            {
                if (g.Id == groupToFind)
                    return g;

                // Leaf children skip the recursive call. The result does not change, because that
                // call would only compare the leaf's own id again. Recursion depth grows with tree
                // depth.
                if (g.Children.Any())
                {
                    var findGroup = FindGroup(g, groupToFind);

                    if (findGroup is not null)
                        return findGroup;
                }
            }

            return null;
        }
    }
}
