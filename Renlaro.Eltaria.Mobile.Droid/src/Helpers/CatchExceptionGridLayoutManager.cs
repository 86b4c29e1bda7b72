/*
 * A grid layout manager that acts as the standard GridLayoutManager in every way except one: it
 * reports no support for predictive item animations. Each constructor passes its arguments
 * unchanged to the matching base constructor.
 */
using System;
using Android.Content;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class CatchExceptionGridLayoutManager : GridLayoutManager
    {
        /// <summary>
        /// Used when the runtime wraps an Android object that already exists, so a managed instance
        /// is built around the given handle instead of a new native one.
        /// </summary>
        protected CatchExceptionGridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CatchExceptionGridLayoutManager(Context context, int spanCount) : base(context, spanCount)
        {
        }

        public CatchExceptionGridLayoutManager(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public CatchExceptionGridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, spanCount, orientation, reverseLayout)
        {
        }

        /// <summary>
        /// This prevents the recycler view to scroll to top when an item is deleted
        /// from the list.
        /// </summary>
        /// <returns><see cref="false"/>.</returns>
        public override bool SupportsPredictiveItemAnimations()
        {
            return false;
        }
    }
}
