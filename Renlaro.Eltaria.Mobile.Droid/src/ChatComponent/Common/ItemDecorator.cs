using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Common
{
    /// <summary>
    /// Pads only the right edge of every item, including the last one. The left, top and bottom
    /// offsets stay 0.
    /// </summary>
    public class ItemDecorator : RecyclerView.ItemDecoration
    {
        int mSpace;
        public ItemDecorator(int space)
        {
            mSpace = space;
        }

        /// <summary>
        /// mSpace is written to outRect.Right in pixels for each child.
        /// </summary>
        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // We can supply forced insets for each item view here in the Rect
            outRect.Right = mSpace;
        }
    }
}
