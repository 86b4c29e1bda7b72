/*
 * Adds the same vertical gap above and below every RecyclerView item, sized from the screen
 * density so the spacing is roughly the same physical size on every device.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Views;
using AndroidX.RecyclerView.Widget;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Misc
{
    public class MvxDialogMessagesRecyclerViewItemDecoration : RecyclerView.ItemDecoration
    {
        #region ItemDecoration implementation

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
        {
            // The cast truncates the density factor, so on a 1.5 density screen this is 1, and
            // each gap becomes 5 px instead of 7.5.
            int visibleDevicesMargin = (int) view.Context.Resources.DisplayMetrics.Density;
            // Two neighbouring items end up 10 units apart, because one item's bottom offset adds
            // to the next item's top offset.
            outRect.Top = 5 * visibleDevicesMargin;
            outRect.Bottom = 5 * visibleDevicesMargin;
        }
        #endregion
    }
}
