/*
 * Wraps the pager's touch interception so that any exception the base ViewPager throws while
 * deciding whether to intercept a gesture is reported through AppLogger instead of escaping the
 * touch dispatch.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.ViewPagers
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.viewpagers.CatchExceptionViewPager")]
    public class CatchExceptionViewPager : ViewPager
    {
        protected CatchExceptionViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CatchExceptionViewPager(Context context) : base(context)
        {
        }

        public CatchExceptionViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            try
            {
                return base.OnInterceptTouchEvent(ev);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                // Returning false means the pager does not take the gesture, so it continues to
                // the child views as if interception had simply been declined.
                return false;
            }
        }
    }
}
