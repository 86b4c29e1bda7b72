/*
 * Glide view target that places a loaded bitmap drawable above the text of a TextView.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using Bumptech.Glide.Request.Target;
using Bumptech.Glide.Request.Transition;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.GlideTargets
{
    public class TextViewTopDrawableGlideTarget : CustomViewTarget
    {
        public TextViewTopDrawableGlideTarget(Object view) : base(view)
        {
        }

        public override void OnLoadFailed(Drawable p0)
        {
        }

        public override void OnResourceReady(Object resource, ITransition transition)
        {
            // Only a BitmapDrawable shown on a TextView is applied. Other resources, other view
            // types, load failures and clears do nothing, so the last image stays.
            if (resource is BitmapDrawable drawableResource)
            {
                if (View is TextView textView)
                {
                    // Left, right and bottom are passed as null, which removes any drawables
                    // already set there.
                    textView.SetCompoundDrawablesWithIntrinsicBounds(null, drawableResource, null, null);
                }
            }
        }

        protected override void OnResourceCleared(Drawable p0)
        {
        }
    }
}
