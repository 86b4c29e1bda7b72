/*
 * Adds a bottom gap below every RecyclerView item except the last.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper
{
    public class VerticalSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _verticalSpacing;

        public VerticalSpaceItemDecoration(int verticalSpacing)
        {
            _verticalSpacing = verticalSpacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // Density is cut down to a whole number before multiplying: spacing 10 at density 2.75
            // gives 20 px. Any density below 1 gives no gap.
            if (parent.GetChildAdapterPosition(view) != parent.GetAdapter().ItemCount - 1)
                outRect.Bottom = _verticalSpacing * (int)view.Context.Resources.DisplayMetrics.Density;
        }
    }
}
