/*
 * Loads an image URL into a zoomable photo view through Glide.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using ImageViews.Photo;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.PhotoView
{
    public class UrlPhotoViewTargetBinding : MvxAndroidTargetBinding<ImageViews.Photo.PhotoView, string>
    {
        public UrlPhotoViewTargetBinding(ImageViews.Photo.PhotoView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(ImageViews.Photo.PhotoView target, string value)
        {

            if (target is not null &&
                value.IsNotNullOrWhiteSpace())
            {
                // The Glide request comes from GlideHelper using the view's context. Empty or
                // whitespace URLs never reach Glide, so the view keeps its previous image.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value).Into(target);
            }
        }
    }
}
