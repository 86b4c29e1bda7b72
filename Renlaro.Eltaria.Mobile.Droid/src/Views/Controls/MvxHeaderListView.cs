/*
 * Extends the MvvmCross-bound list so it can sit inside another scrolling container: it measures
 * at the full height of its rows and swallows drag gestures instead of scrolling itself.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls {
    /// <summary>
    /// https://stackoverflow.com/a/15294781/1379685
    /// https://stackoverflow.com/a/6759019/1379685
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.MvxHeaderListView")]
    public class MvxHeaderListView : MvxListView {
        public MvxHeaderListView(Context context, IAttributeSet attrs) : base(context, attrs) {
        }

        /// <summary>
        /// A Move event returns true without reaching the base ListView, so the list itself never
        /// scrolls on drag. All other actions, and a null event, go to the base handler.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent? e) {
            return e?.Action == MotionEventActions.Move || base.OnTouchEvent(e);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) {
            // An AtMost height spec with a very large bound makes the base ListView measure every
            // row and take their combined height rather than a clipped one.
            int expandSpec = MeasureSpec.MakeMeasureSpec(Int32.MaxValue, MeasureSpecMode.AtMost);
            base.OnMeasure(widthMeasureSpec, expandSpec);
        }
    }
}
