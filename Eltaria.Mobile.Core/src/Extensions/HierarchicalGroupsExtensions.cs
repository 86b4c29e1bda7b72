using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Core.ViewModels.Access;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class HierarchicalGroupsExtensions
    {
        /// <summary>
        /// Convert the list of <see cref="HierarchicalGroupSdo"/> into a list of <see cref="SelectedRegistrationGroupViewModel"/>
        /// </summary>
        /// <param name="groups">List of <see cref="HierarchicalGroupSdo"/> used to create the list of <see cref="SelectedRegistrationGroupViewModel"/></param>
        /// <param name="parentViewModel">Parent view model. Used to send notifications like AccessItemDataBusMessage</param>
        public static IList<SelectedRegistrationGroupViewModel> ToViewModels(this IEnumerable<HierarchicalGroupSdo> groups, CompanyUserRegistrationInfoViewModel parentViewModel)
        {
            // Materialized immediately, so each group gets exactly one view model bound to
            // parentViewModel.
            return groups.Select(g => g.ToViewModel(parentViewModel)).ToList();
        }

        /// <summary>
        /// Convert an <see cref="HierarchicalGroupSdo"/> into a<see cref="SelectedRegistrationGroupViewModel"/>
        /// </summary>
        /// <param name="group"><see cref="HierarchicalGroupSdo"/> used to create the <see cref="SelectedRegistrationGroupViewModel"/></param>
        /// <param name="parentViewModel">Parent view model. Used to send notifications like AccessItemDataBusMessage</param>
        public static SelectedRegistrationGroupViewModel ToViewModel(this HierarchicalGroupSdo group, CompanyUserRegistrationInfoViewModel parentViewModel)
        {
            // The flat record is wrapped in the extended form with an empty Children list. A
            // FindGroup call on it can therefore match only its own id. Fields not copied here
            // keep their defaults.
            return new SelectedRegistrationGroupViewModel(new HierarchicalGroupExtendedSdo
            {
                Children = new List<HierarchicalGroupExtendedSdo>(),
                Id = group.Id,
                IsTerminal = group.IsTerminal,
                Level = group.Level,
                Name = group.Name,
                Order = group.Order,
                ParentId = group.ParentId
            }, parentViewModel);
        }

        /// <summary>
        /// True when the group is one of the given groups or of their subgroups, at any depth.
        /// </summary>
        public static bool IsInsideTopLevelGroups(this HierarchicalGroupSdo group, List<HierarchicalGroupExtendedSdo> groups)
        {
            return group != null && group.Id.GetInsidedGroup(groups ?? new List<HierarchicalGroupExtendedSdo>()) != null;
        }

        /// <summary>
        /// Get the group from a list of <see cref="HierarchicalGroupExtendedSdo">groups and subgroups</see>
        /// </summary>
        /// <param name="groupId">Id of the group searched</param>
        /// <param name="groups">List of group where the group will be searched</param>
        public static HierarchicalGroupExtendedSdo? GetInsidedGroup(this Guid groupId, List<HierarchicalGroupExtendedSdo> groups)
        {
            // The whole current level is checked before any subtree, so a match among siblings
            // wins over a deeper one. FindGroup works differently: it descends into the first
            // child before checking later siblings. With duplicate ids, the first one in list
            // order is returned.
            if (groups.Select(g => g.Id).Contains(groupId))
            {
                return groups.FirstOrDefault(g => g.Id == groupId);
            }

            // Only reached when no group at this level matches. Subtrees are searched in list
            // order. Every group's Children must be non-null. An empty list returns null.
            foreach (var g in groups)
            {
                var insidedGroup = GetInsidedGroup(groupId, g.Children);
                if (insidedGroup is not null)
                    return insidedGroup;
            }

            return null;
        }
    }
}
