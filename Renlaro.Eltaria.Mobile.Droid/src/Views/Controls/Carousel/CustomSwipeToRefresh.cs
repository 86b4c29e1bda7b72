/*
 * Lets a swipe-to-refresh layout pass sideways drags on to its children.
 */
using System;
using Android.Util;
using Android.Views;
using Android.Content;
using Java.Lang;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.controls.carousel.CustomSwipeToRefresh")]
    public class CustomSwipeToRefresh : MvvmCross.DroidX.MvxSwipeRefreshLayout
    {
        int mTouchSlop;
        float mPrevX = 0;

        public CustomSwipeToRefresh(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            mTouchSlop = ViewConfiguration.Get(context).ScaledTouchSlop;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    // Records the X of the touch-down, so that later moves can be measured against
                    // it.
                    mPrevX = MotionEvent.Obtain(ev).GetX();
                    break;

                case MotionEventActions.Move:
                    float eventX = ev.GetX();
                    float xDiff = System.Math.Abs(eventX - mPrevX);

                    // Only horizontal distance is compared. A move more than the touch slop to
                    // either side returns false, so this layout does not intercept the gesture and
                    // its children keep it. Smaller or vertical moves fall through to the base
                    // refresh logic.
                    if (xDiff > mTouchSlop)
                    {
                        return false;
                    }
                    break;
            }

            return base.OnInterceptTouchEvent(ev);
        }
    }
}
