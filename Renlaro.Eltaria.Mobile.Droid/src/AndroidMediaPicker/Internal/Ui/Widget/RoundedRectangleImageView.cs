/*
 * Clips an image view's drawing to a rounded rectangle with 2 dp corners. Every constructor
 * converts the radius to pixels and allocates the path and the rect once. OnMeasure rebuilds the
 * path to the measured size, and OnDraw clips the canvas to it before the image is drawn.
 */
using Android.Content;
using Android.Graphics;
using Path = Android.Graphics.Path;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget
{
    public class RoundedRectangleImageView : AppCompatImageView
    {
        private float _radius;
        private Path _roundedRectPath;
        private RectF _rectF;

        public RoundedRectangleImageView(Context context) : base(context)
        {
            Init(context);
        }

        public RoundedRectangleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        public RoundedRectangleImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init(context);
        }

        private void Init(Context context)
        {
            float density = context.Resources.DisplayMetrics.Density;
            // Example: at density 3 the corner radius is 6 px.
            _radius = 2f * density;

            _roundedRectPath = new Path();
            _rectF = new RectF();

        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // Rebuilt on every measure so that the outline follows size changes.
            _rectF.Set(0, 0, MeasuredWidth, MeasuredHeight);
            // AddRoundRect adds to the path and never resets it. The path is reset first so
            // only the outline for the current size is kept.
            _roundedRectPath.Reset();
            _roundedRectPath.AddRoundRect(_rectF, _radius, _radius, Path.Direction.Cw);
        }

        protected override void OnDraw(Canvas canvas)
        {
            // Clipping before base.OnDraw keeps the image inside the rounded outline.
            canvas.ClipPath(_roundedRectPath);
            base.OnDraw(canvas);
        }
    }

}
