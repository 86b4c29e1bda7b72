/*
 * Makes a frame layout square by passing its width spec for the height as well, so its height
 * follows its width.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget
{
    public class SquareFrameLayout : FrameLayout
    {
        public SquareFrameLayout(Context context) : base(context)
        {
        }

        public SquareFrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Example: given an exact width of 360 px, the cell measures 360 by 360 whatever
            // height its parent offers.
            base.OnMeasure(widthMeasureSpec, widthMeasureSpec);
        }
    }
}
