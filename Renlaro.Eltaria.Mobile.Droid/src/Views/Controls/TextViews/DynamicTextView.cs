/*
 * Limits a TextView to as many whole lines as fit its laid-out height and ellipsizes the rest at
 * the end. Each constructor registers the view as a global layout listener, and the first layout
 * callback removes it. The limit is therefore computed once and is not updated if the height
 * changes later.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using AndroidX.Core.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.TextViews
{

    [Register("renlaro.eltaria.mobile.droid.views.controls.textviews.DynamicTextView")]
    public class DynamicTextView : global::Android.Widget.TextView, global::Android.Views.ViewTreeObserver.IOnGlobalLayoutListener
    {
        public DynamicTextView(Context context) : base(context)
        {
            this.ViewTreeObserver?.AddOnGlobalLayoutListener(this);
        }

        public DynamicTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.ViewTreeObserver?.AddOnGlobalLayoutListener(this);
        }

        public DynamicTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.ViewTreeObserver?.AddOnGlobalLayoutListener(this);
        }

        public DynamicTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
            this.ViewTreeObserver?.AddOnGlobalLayoutListener(this);
        }

        protected DynamicTextView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
            this.ViewTreeObserver?.AddOnGlobalLayoutListener(this);
        }

        public void OnGlobalLayout()
        {
            this.ViewTreeObserver?.RemoveOnGlobalLayoutListener(this);

            // Integer division drops a partial line, so a 100-pixel height with 24-pixel lines
            // gives 4 lines.
            int linesCount = this.Height / this.LineHeight;

            this.SetMaxLines(linesCount);
            this.Ellipsize = TextUtils.TruncateAt.End;
        }
    }
}
