/*
 * Clips a frame layout's children to a rounded rectangle whose corner radius comes from the
 * cornerRadius attribute of the RoundedConstraintLayout styleable. OnSizeChanged rebuilds the clip
 * path for each new size, and DispatchDraw applies it only while the children draw, so the
 * layout's own background is not clipped.
 */
using Android.Content;
using Android.Graphics;
using Path = Android.Graphics.Path;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.layout.RoundedFrameLayout")]
    public class RoundedFrameLayout : FrameLayout
    {
        private int _cornerRadius;
        private RectF _rectF;
        private Path _path = new Path();

        protected RoundedFrameLayout(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public RoundedFrameLayout(Context context)
            : this(context, null)
        {
        }

        public RoundedFrameLayout(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public RoundedFrameLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            // Reuses the RoundedConstraintLayout attribute set; a missing attribute gives radius
            // 0, which means square corners.
            var attributes =
                context.ObtainStyledAttributes(attrs, Resource.Styleable.RoundedConstraintLayout);

            // Pixel size, later fed to ApplyDimension as pixels, so the density is applied once.
            _cornerRadius = attributes
                .GetDimensionPixelSize(
                    Resource.Styleable.RoundedConstraintLayout_cornerRadius, 0);

            // The typed array must be recycled after reading, and nothing reads it afterwards.
            attributes.Recycle();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // The path starts empty and is first built here during layout, before the first draw,
            // so the clip follows each resize.
            _rectF = new RectF(0, 0, w, h);
            ResetPath();
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // Saving and restoring around the clip confines it to the children drawn by
            // base.DispatchDraw; later drawing on this canvas is unaffected.
            var count = canvas.Save();
            canvas.ClipPath(_path);
            base.DispatchDraw(canvas);
            canvas.RestoreToCount(count);
        }

        private void ResetPath()
        {
            // Px units return the value unchanged, so 16 stays 16.
            var radius = TypedValue.ApplyDimension(
                ComplexUnitType.Px, _cornerRadius, this.Context.Resources.DisplayMetrics);
            // Reset clears the previous outline so shapes don't pile up across resizes.
            _path.Reset();
            _path.AddRoundRect(_rectF, radius, radius, Path.Direction.Cw);
            _path.Close();
        }
    }
}
