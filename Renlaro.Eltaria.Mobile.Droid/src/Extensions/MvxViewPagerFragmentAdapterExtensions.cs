/*
 * Null checks and a visible-count test on a view pager adapter's Fragments collection.
 */
using System.Linq;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class MvxViewPagerFragmentAdapterExtensions
    {
        /// <summary>
        /// Only null counts as having no fragments; an empty collection makes HasFragments true.
        /// </summary>
        public static bool DoesNotHaveFragments(
            this MvxViewPagerFragmentAdapter adapter)
        {
            return adapter.Fragments == null;
        }

        public static bool HasFragments(
            this MvxViewPagerFragmentAdapter adapter)
        {
            return adapter.Fragments != null;
        }


        /// <summary>
        /// Fragments must be non-null, so check HasFragments first. It is true only when exactly
        /// one entry has ShowBeVisible set; zero or two give false.
        /// </summary>
        public static bool HasOnlyOneVisibleFragment(
            this MvxViewPagerFragmentAdapter adapter)
        {
            return adapter.Fragments.Count(f => f.ShowBeVisible) == 1;
        }
    }
}
