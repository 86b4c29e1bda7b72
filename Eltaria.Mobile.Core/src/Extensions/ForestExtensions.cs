/*
 * Maps planter and tree data objects to their item view models, one view model for each input
 * item.
 */
using Eltaria.DataObject.Forest;
using Eltaria.Mobile.Core.ViewModels.Forest;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ForestExtensions
    {
        public static IEnumerable<PlanterItemViewModel> ToViewModels(this IEnumerable<PlanterSdo> planters)
        {
            // The ToViewModel method group resolves to the PlanterSdo overload, and ToList builds
            // every view model immediately.
            return planters.Select(ToViewModel).ToList();
        }

        public static PlanterItemViewModel ToViewModel(this PlanterSdo planter)
        {
            return new PlanterItemViewModel(planter);
        }

        public static IEnumerable<TreeItemViewModel> ToViewModels(this IEnumerable<TreeSdo> trees)
        {
            // The same pattern for trees: overload resolution picks the TreeSdo ToViewModel.
            return trees.Select(ToViewModel).ToList();
        }

        public static TreeItemViewModel ToViewModel(this TreeSdo tree)
        {
            return new TreeItemViewModel(tree);
        }
    }
}
