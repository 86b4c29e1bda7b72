/*
 * Adds the same spacing on all four sides of each grid cell, so neighbouring cells end up twice
 * the spacing apart.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Gifs
{
    public class GifMediaGridInset : RecyclerView.ItemDecoration
    {
        private readonly int _spacing;

        public GifMediaGridInset(int spacing)
        {
            _spacing = spacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            outRect.Left = _spacing;
            outRect.Right = _spacing;
            outRect.Top = _spacing;
            outRect.Bottom = _spacing;
        }
    }
}
