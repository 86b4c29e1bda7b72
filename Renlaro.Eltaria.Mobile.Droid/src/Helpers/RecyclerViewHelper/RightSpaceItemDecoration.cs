/*
 * Adds a right-hand gap after every RecyclerView item except the last.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper
{
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.helpers.recyclerviewhelper.RightSpaceItemDecoration")]
    public class RightSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _spacing;

        public RightSpaceItemDecoration(int spacing)
        {
            this._spacing = spacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // The gap is _spacing times the density cut down to a whole number. Spacing 8 at
            // density 2.625 gives 8 × 2 = 16 px, and any density below 1 gives 0. A child with no
            // adapter position (-1) still gets the gap.
            if (parent.GetChildAdapterPosition(view) != parent.GetAdapter().ItemCount - 1)
                outRect.Right = _spacing * (int)view.Context.Resources.DisplayMetrics.Density;
        }
    }
}
