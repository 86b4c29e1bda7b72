/*
 * A ViewGroup that flows its visible children into rows. OnMeasure and OnLayout walk the children
 * in the same order with the same wrap rule, so the rows placed in OnLayout match the height
 * measured in OnMeasure. Children whose visibility is Gone take no space in either pass.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    /// <summary>
    /// Lays its children out left to right, in their order, starting a new line when the next
    /// child no longer fits in the width left by the padding. A line is as high as its highest
    /// child; the layout is as high as its lines together.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.FlowLayout")]
    public class FlowLayout : ViewGroup
    {
        protected FlowLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FlowLayout(Context context) : base(context)
        {
        }

        public FlowLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FlowLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var widthMode = MeasureSpec.GetMode(widthMeasureSpec);
            // With an unspecified width there is no limit, so all children end up on one line.
            var maxWidth = widthMode == MeasureSpecMode.Unspecified
                ? int.MaxValue
                : MeasureSpec.GetSize(widthMeasureSpec) - PaddingLeft - PaddingRight;

            // Children may be as wide as the content area, and this size never goes below zero
            // when the padding is larger than the given size.
            var childWidthSpec = MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasureSpec.GetSize(widthMeasureSpec) - PaddingLeft - PaddingRight),
                widthMode == MeasureSpecMode.Unspecified ? MeasureSpecMode.Unspecified : MeasureSpecMode.AtMost);
            var childHeightSpec = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);

            int lineWidth = 0, lineHeight = 0, widest = 0, height = 0;
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone)
                    continue;

                var lp = child.LayoutParameters;
                // A fixed width or height in the child's layout parameters is measured exactly.
                // MatchParent and WrapContent are both negative, so they fall back to the shared
                // specs.
                child.Measure(lp != null && lp.Width >= 0 ? MeasureSpec.MakeMeasureSpec(lp.Width, MeasureSpecMode.Exactly) : childWidthSpec,
                              lp != null && lp.Height >= 0 ? MeasureSpec.MakeMeasureSpec(lp.Height, MeasureSpecMode.Exactly) : childHeightSpec);

                // The first child of a line is always placed, even when it is wider than maxWidth.
                // With maxWidth 100 and widths 40, 50 and 30: 40 + 50 = 90 fits, but 90 + 30 = 120
                // does not, so 30 starts line two and widest ends at 90.
                if (lineWidth > 0 && lineWidth + child.MeasuredWidth > maxWidth)
                {
                    widest = Math.Max(widest, lineWidth);
                    height += lineHeight;
                    lineWidth = 0;
                    lineHeight = 0;
                }
                lineWidth += child.MeasuredWidth;
                lineHeight = Math.Max(lineHeight, child.MeasuredHeight);
            }
            // The last line is never closed inside the loop, so it is added here.
            widest = Math.Max(widest, lineWidth);
            height += lineHeight;

            SetMeasuredDimension(ResolveSize(widest + PaddingLeft + PaddingRight, widthMeasureSpec),
                                 ResolveSize(height + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // The right edge is in the layout's own coordinates: its width minus the right
            // padding.
            var maxRight = r - l - PaddingRight;
            int x = PaddingLeft, y = PaddingTop, lineHeight = 0;
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone)
                    continue;

                // The test x > PaddingLeft plays the same part as lineWidth > 0 does in OnMeasure.
                if (x > PaddingLeft && x + child.MeasuredWidth > maxRight)
                {
                    x = PaddingLeft;
                    y += lineHeight;
                    lineHeight = 0;
                }
                // Children are aligned to the top of their line.
                child.Layout(x, y, x + child.MeasuredWidth, y + child.MeasuredHeight);
                x += child.MeasuredWidth;
                lineHeight = Math.Max(lineHeight, child.MeasuredHeight);
            }
        }

        private static int ResolveSize(int size, int measureSpec)
        {
            switch (MeasureSpec.GetMode(measureSpec))
            {
                case MeasureSpecMode.Exactly:
                    return MeasureSpec.GetSize(measureSpec);
                case MeasureSpecMode.AtMost:
                    // AtMost clamps the size: content of 250 under a limit of 200 gives 200.
                    // Unspecified keeps the content size.
                    return Math.Min(size, MeasureSpec.GetSize(measureSpec));
                default:
                    return size;
            }
        }
    }
}
