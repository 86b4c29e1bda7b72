/*
 * Draws a text view over a filled circle with a colored ring. The setters store a stroke width in
 * pixels and two colors. Each OnDraw paints a stroke-color disc, then a smaller solid-color disc
 * inside it, then the text through the base class. The circle's size is the view's larger side,
 * and the view also asks to become square at that size.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.TextViews
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.textviews.CircularTextView")]
    public class CircularTextView : TextView
    {
        private float _strokeWidth;
        private Color _strokeColor;
        private Color _solidColor;

        public CircularTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CircularTextView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public CircularTextView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        /// <summary>
        /// New paints are built on every draw, so a color set after the last draw shows from the
        /// next redraw on.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            Paint solidPaint = new Paint();
            solidPaint.Color = _solidColor;
            solidPaint.Flags = PaintFlags.AntiAlias;


            Paint strokePaint = new Paint();
            strokePaint.Color = _strokeColor;
            strokePaint.Flags = PaintFlags.AntiAlias;

            var dimension = Height > Width ? Height : Width;
            var radius = dimension / 2;
            // Setting both sizes to the larger side squares the view on a later layout, and the
            // check stops it from asking again once both minimums match. Example: 120 wide by 80
            // high gives dimension 120, a radius of 60 and a center at (60, 60); integer division
            // turns 121 into a radius of 60.
            if (MinHeight != dimension || MinWidth != dimension)
            {
                SetHeight(dimension);
                SetWidth(dimension);
            }

            canvas.DrawCircle(dimension / 2, dimension / 2, radius, strokePaint);
            // The inner disc is smaller by the stroke width, so only a ring that wide keeps the
            // stroke color. Drawing in this order puts the solid disc over the stroke disc and the
            // text over both.
            canvas.DrawCircle(dimension / 2, dimension / 2, radius - _strokeWidth, solidPaint);

            base.OnDraw(canvas);
        }

        public void SetStrokeWidth(int dp)
        {
            // Converts dp to pixels with the screen density, e.g. 2 dp at density 3 becomes 6 px.
            _strokeWidth = TypedValue.ApplyDimension(
                ComplexUnitType.Dip, dp, this.Context.Resources.DisplayMetrics);
        }

        public void SetStrokeColor(string color)
        {
            // Takes strings Color.ParseColor understands, such as "#RRGGBB", and throws on others.
            _strokeColor = Color.ParseColor(color);
        }

        public void SetSolidColor(string color)
        {
            _solidColor = Color.ParseColor(color);
        }

        public void SetSolidColor(Color color)
        {
            _solidColor = color;
        }

        public void SetStrokeColor(Color color)
        {
            _strokeColor = color;
        }
    }
}
