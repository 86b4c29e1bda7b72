/*
 * Spaces the cells of a grid RecyclerView so that every column gets the same total horizontal
 * inset. The column is the adapter position modulo the span count, and each side's share is scaled
 * by column over span count using integer division. With includeEdge, the outer edges and the
 * first row also get spacing; without it, only the gaps between cells do.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget
{
    public class MediaGridInset : RecyclerView.ItemDecoration
    {
        private readonly int _spanCount;
        private readonly int _spacing;
        private readonly bool _includeEdge;

        public MediaGridInset(int spanCount, int spacing, bool includeEdge)
        {
            _spanCount = spanCount;
            _spacing = spacing;
            _includeEdge = includeEdge;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            int position = parent.GetChildAdapterPosition(view);
            int column = position % _spanCount;

            if (_includeEdge)
            {
                // Example with 3 spans and a spacing of 12: the columns get left/right insets of
                // 12/4, 8/8 and 4/12, so each cell takes 16 and the gap between neighbours is 12.
                outRect.Left = _spacing - column * _spacing / _spanCount;
                outRect.Right = (column + 1) * _spacing / _spanCount;

                // Only the first row gets a top inset, while every row gets a bottom inset, so
                // rows end up one spacing apart.
                if (position < _spanCount)
                {
                    outRect.Top = _spacing;
                }
                outRect.Bottom = _spacing;
            }
            else
            {
                // Example with 3 spans and a spacing of 12: the left/right insets are 0/8, 4/4 and
                // 8/0, leaving 12 between neighbours and nothing at the edges.
                outRect.Left = column * _spacing / _spanCount;
                outRect.Right = _spacing - (column + 1) * _spacing / _spanCount;
                // Rows after the first get a top inset; the first row sits flush with the top.
                if (position >= _spanCount)
                {
                    outRect.Top = _spacing;
                }
            }
        }
    }
}
