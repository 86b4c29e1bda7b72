using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper
{
    public class GridSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int _spacing;

        /// <summary>
        /// The spacing is in dp and is scaled by density when applied.
        /// </summary>
        public GridSpaceItemDecoration(int spacing)
        {
            _spacing = spacing;
        }

        /// <summary>
        /// Every item gets half the spacing on each side, so neighbours are one spacing apart
        /// across rows and columns alike.
        /// </summary>
        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var half = _spacing * view.Context.Resources.DisplayMetrics.Density / 2;
            outRect.Left = (int)half;
            outRect.Right = (int)half;
            outRect.Top = (int)half;
            outRect.Bottom = (int)half;
        }
    }
}
