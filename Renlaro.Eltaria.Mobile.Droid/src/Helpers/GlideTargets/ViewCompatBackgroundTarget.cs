/*
 * Glide view target that sets a loaded drawable as a view's background and can recolor one layer
 * of it. When both a background layer id and a color were given, that layer is filled with the
 * color. If a stroke color was also given, the layer gets an outline. Otherwise the drawable is
 * set unchanged, and load failures or clears leave the current background as it is.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Views;
using AndroidX.Core.View;
using Bumptech.Glide.Request.Target;
using Bumptech.Glide.Request.Transition;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.GlideTargets
{
    public class ViewCompatBackgroundTarget : CustomViewTarget
    {
        private readonly Color? _strokeColor;
        private readonly Color? _backgroundColor;
        private readonly int? _strokeDrawableId;
        private readonly int? _backgroundDrawableId;

        /// <summary>
        /// Runtime constructor for wrapping an existing Java object; all optional settings stay
        /// null, so no layer is recolored.
        /// </summary>
        public ViewCompatBackgroundTarget(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ViewCompatBackgroundTarget(Object view, int? strokeDrawableId = null, Color? strokeColor = null, int? backgroundDrawableId = null, Color? backgroundColor = null) : base(view)
        {
            _strokeColor = strokeColor;
            _backgroundColor = backgroundColor;
            _strokeDrawableId = strokeDrawableId;
            _backgroundDrawableId = backgroundDrawableId;
        }

        protected override void OnResourceCleared(Drawable p0)
        {
        }

        public override void OnLoadFailed(Drawable p0)
        {
        }

        public override void OnResourceReady(Object resource, ITransition transition)
        {
            if (resource is Drawable drawable)
            {
                if (View is View view)
                {
                    ViewCompat.SetBackground(view, drawable);

                    // Only the layer tinting below needs a LayerDrawable; any other drawable is
                    // just set as the background.
                    var layerDrawable = view.Background as LayerDrawable;

                    if (_backgroundDrawableId != null && _backgroundColor != null)
                    {
                        // In this branch the drawable must be a LayerDrawable whose layer with
                        // this id is a GradientDrawable; otherwise the lookup or the cast throws.
                        var backgroundDrawable = (GradientDrawable)layerDrawable.FindDrawableByLayerId(_backgroundDrawableId.Value);
                        backgroundDrawable.SetColor(_backgroundColor.Value);

                        if (_strokeColor != null)
                        {
                            // The stroke width is 4 pixels, and the stroke is only applied when
                            // the fill step above also ran.
                            backgroundDrawable.SetStroke(4, _strokeColor.Value);
                        }
                    }
                }
            }
        }
    }
}
