/*
 * Two RecyclerView decorations that add fixed spacing around reaction items. One pads every item
 * above and below; the other adds right-hand gaps between items, but only when there are exactly
 * two or three of them.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class ChatMessageReactionsDetailItemDecoration : RecyclerView.ItemDecoration
    {
        private int _topSpacing;
        private int _bottomSpacing;

        public ChatMessageReactionsDetailItemDecoration(int topSpacing, int bottomSpacing)
        {
            _topSpacing = topSpacing;
            _bottomSpacing = bottomSpacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // Every item gets both offsets, so two neighbouring items end up separated by the
            // bottom spacing plus the top spacing.
            outRect.Top = _topSpacing;
            outRect.Bottom = _bottomSpacing;
        }
    }


    public class ChatMessageReactionsItemDecoration : RecyclerView.ItemDecoration
    {
        private int _rightSpacing;

        public ChatMessageReactionsItemDecoration(int rightSpacing)
        {
            _rightSpacing = rightSpacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // Only lists of two or three items get a gap, and it goes on every item except the
            // last. For example, with three items, positions 0 and 1 receive the right spacing and
            // position 2 receives none. Any other item count adds no right spacing.
            if (parent.GetAdapter().ItemCount == 2)
            {
                if (parent.GetChildAdapterPosition(view) != 1)
                    outRect.Right = _rightSpacing;
            }
            else if (parent.GetAdapter().ItemCount == 3)
            {
                if (parent.GetChildAdapterPosition(view) != 2)
                    outRect.Right = _rightSpacing;
            }
        }
    }
}
