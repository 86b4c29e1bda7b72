/*
 * A grid layout manager that recomputes how many spans each item covers whenever the adapter's
 * items change. Items in the complete rows each take one span, and the items in a final partial
 * row are widened so they spread across the row. The sizing rule is held in a nested span-size
 * lookup, built from the item and span counts read at that moment.
 */
using Android.Content;
using Android.Util;

using AndroidX.RecyclerView.Widget;

using JavaObject = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class CenterGridLayoutManager : GridLayoutManager
    {
        public CenterGridLayoutManager(Context context, int spanCount) : base(context, spanCount)
        {
        }

        public CenterGridLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public CenterGridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, spanCount, orientation, reverseLayout)
        {
        }

        protected CenterGridLayoutManager(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnItemsChanged(RecyclerView recyclerView)
        {
            base.OnItemsChanged(recyclerView);

            // The row counts depend on ItemCount, so the lookup is rebuilt after each change.
            // Until the first change the base class's default lookup applies, where every item
            // takes one span.
            InitSpanSizeLookup();
        }

        private void InitSpanSizeLookup()
        {
            // With 4 spans and 10 items this is 2, so the last two items each get 4 / 2 = 2 spans
            // and fill the row.
            var lastRowItemCount = ItemCount % SpanCount;

            var fullRows = ItemCount / SpanCount;
            // Example with 3 spans and 7 items: 1 item in the last row, 2 full rows, full-row span
            // 1, last-row span 3.
            // Each full-row item takes a single span.
            var baseRowItemSpan = 1;
            // The last-row items share the row width evenly; with an even split every item takes
            // a single span.
            var lastRowItemSpan = lastRowItemCount == 0 ? 1 : SpanCount / lastRowItemCount;

            // Replacing the lookup swaps out the previous sizing rule entirely; the counts are
            // copied into it, so it does not follow later changes until the next rebuild.
            SetSpanSizeLookup(new LayoutManagerSpanSizeLookup(SpanCount, fullRows, baseRowItemSpan, lastRowItemSpan));
        }

        private class LayoutManagerSpanSizeLookup : GridLayoutManager.SpanSizeLookup
        {
            private int _spanCount;
            private int _fullRows;
            private int _baseRowItemSpan;
            private int _lastRowItemSpan;

            public LayoutManagerSpanSizeLookup(int spanCount, int fullRows, int baseRowItemSpan, int lastRowItemSpan)
            {
                _spanCount = spanCount;
                _fullRows = fullRows;
                _baseRowItemSpan = baseRowItemSpan;
                _lastRowItemSpan = lastRowItemSpan;
            }

            /// <summary>
            /// Dividing the position by the span count gives its row, since every item in the
            /// complete rows takes one span. For 3 spans and 7 items, positions 0 to 5 fall in rows
            /// 0 and 1, below the 2 full rows, and get 1; position 6 falls in row 2 and gets 3.
            /// </summary>
            public override int GetSpanSize(int position)
            {
                if (position / _spanCount < _fullRows)
                {
                    return _baseRowItemSpan;
                }

                return _lastRowItemSpan;
            }
        }
    }
}
