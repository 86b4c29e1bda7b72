/*
 * A RecyclerView LinearLayoutManager that wraps each child layout pass in a try/catch, so an
 * exception thrown while laying out children is logged through AppLogger instead of escaping to
 * the framework. The constructors only forward to the base class.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Common.Services;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class CatchExceptionLinearLayoutManager : LinearLayoutManager
    {
        /// <summary>
        /// Used by the Xamarin runtime when it wraps an existing Java instance, so it must stay for
        /// JNI activation.
        /// </summary>
        protected CatchExceptionLinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public CatchExceptionLinearLayoutManager(Context context) : base(context)
        {
        }

        public CatchExceptionLinearLayoutManager(Context context, IAttributeSet attrs,
            int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public CatchExceptionLinearLayoutManager(Context context, int orientation,
            bool reverseLayout) : base(context, orientation, reverseLayout)
        {
        }

        public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
        {
            try
            {
                base.OnLayoutChildren(recycler, state);
            }
            catch (Exception e)
            {
                // The pass stops at the point of failure, so children may stay partly laid out
                // until the next layout.
                AppLogger.Instance.TrackException("Bug trop bizarre.", e);
            }
        }
    }
}
