/*
 * Keeps one circular path sized to the view and clips each draw of the base image view to it. The
 * path is rebuilt on every size change, so drawing uses the circle for the current size.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Path = Android.Graphics.Path;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image
{
    /// <summary>
    /// Round image: user pictures in the chat, the comments, the podiums and reshared posts. The
    /// image is drawn clipped to the largest circle centred in the view.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.image.CircleImageView")]
    public class CircleImageView : ImageView
    {
        private readonly Path _path = new Path();

        protected CircleImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CircleImageView(Context context) : base(context)
        {
        }

        public CircleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CircleImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // Reset drops the previous circle so that only the current one remains; for example,
            // w=200 and h=100 give a centre of (100, 50) and a radius of 50.
            _path.Reset();
            _path.AddCircle(w / 2f, h / 2f, Math.Min(w, h) / 2f, Path.Direction.Cw);
            _path.Close();
        }

        protected override void OnDraw(Canvas canvas)
        {
            // Restoring to this saved count after drawing keeps the circular clip from applying to
            // later drawing on the same canvas.
            var count = canvas.Save();
            canvas.ClipPath(_path);
            base.OnDraw(canvas);
            canvas.RestoreToCount(count);
        }
    }
}
