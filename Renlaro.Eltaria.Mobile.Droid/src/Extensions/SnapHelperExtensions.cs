/*
 * Reads which adapter position a SnapHelper has snapped a RecyclerView to.
 */
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class SnapHelperExtensions
    {
        public static int GetSnapPosition(this SnapHelper snapHelper, RecyclerView recyclerView)
        {
            // Both a missing layout manager and a missing snap view, for example in an empty list,
            // yield RecyclerView.NoPosition rather than throwing.
            if (recyclerView.GetLayoutManager() == null)
            {
                return RecyclerView.NoPosition;
            }

            var snapView = snapHelper.FindSnapView(recyclerView.GetLayoutManager());
            if (snapView == null)
            {
                return RecyclerView.NoPosition;
            }

            return recyclerView.GetLayoutManager().GetPosition(snapView);
        }
    }
}
