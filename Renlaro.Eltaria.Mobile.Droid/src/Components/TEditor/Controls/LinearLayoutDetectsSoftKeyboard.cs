/*
 * Works out on every measure pass whether the soft keyboard is likely showing. It subtracts the
 * window's visible frame height from the display height and reports through onKeyboardShown
 * whether that gap exceeds 128 pixels, together with a derived height. It then measures normally
 * as a LinearLayout.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Components.TEditor.Controls
{
    /// <summary>
    /// Used to detect keyboard events.
    /// </summary>
    public class LinearLayoutDetectsSoftKeyboard : LinearLayout
    {
        public Action<bool, int> onKeyboardShown;
        public LinearLayoutDetectsSoftKeyboard(Context context) : base(context) { }

        public LinearLayoutDetectsSoftKeyboard(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public LinearLayoutDetectsSoftKeyboard(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public LinearLayoutDetectsSoftKeyboard(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int proposedheight = MeasureSpec.GetSize(heightMeasureSpec);
            // The view must be created with an Activity context: otherwise activity is null and
            // the next line throws.
            Android.App.Activity activity = Context as Android.App.Activity;
            Rect rect = new Rect();
            activity.Window.DecorView.GetWindowVisibleDisplayFrame(rect);
            int actualHeight = rect.Height();
            Point size = new Point();
            activity.WindowManager.DefaultDisplay.GetSize(size);
            int screenHeight = size.Y;
            int imeHeight = screenHeight - actualHeight;
            // Example: a 2000px screen with a 1200px visible frame gives an 800px gap, so the flag
            // is true. With a proposed height of 1900 the reported value is 1200 - (2000 - 1900) =
            // 1100. A zero visible height is always reported as no keyboard.
            if (imeHeight > 128 && actualHeight != 0)
                onKeyboardShown?.Invoke(true, (actualHeight - (screenHeight - proposedheight)));
            else
                onKeyboardShown?.Invoke(false, (actualHeight - (screenHeight - proposedheight)));
            // The callback runs before the base measure, so handlers can change layout state that
            // this same pass then uses.
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }
    }
}
