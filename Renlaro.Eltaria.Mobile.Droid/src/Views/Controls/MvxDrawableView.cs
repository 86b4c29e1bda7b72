/*
 * An ImageView whose image is chosen by assigning an Android drawable resource id. The id is
 * resolved through ContextCompat against the view's own Context and is not kept afterwards.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.MvxDrawableView")]
    public class MvxDrawableView : ImageView
    {
        protected MvxDrawableView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public MvxDrawableView(Context context) : base(context) { }

        public MvxDrawableView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public MvxDrawableView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public int DrawableResourceId
        {
            // Reads always return 0 because the assigned id is never stored.
            get { return 0; }
            set
            {
                SetImageDrawable(AndroidX.Core.Content.ContextCompat.GetDrawable(Context, value));
            }
        }
    }
}
