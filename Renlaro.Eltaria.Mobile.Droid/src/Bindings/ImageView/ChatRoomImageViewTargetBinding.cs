/*
 * Shows a chat room image from either an in-memory Bitmap or a URL string, with a square
 * placeholder drawable as the fallback. The view's previous Glide request is cleared first. A
 * Bitmap is set directly, and a non-blank URL goes through Glide with the placeholder as its error
 * image. Null or blank input loads the placeholder center-cropped.
 */
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class ChatRoomImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, object>
    {
        public ChatRoomImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, object value)
        {
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

            if (value != null)
            {
                // Values that are neither a Bitmap nor a string fall through both branches and
                // leave the view cleared.
                if (value is Bitmap bitmapImage)
                {
                    // A recycled Bitmap is skipped and the view stays empty, because Android
                    // throws when drawing a recycled bitmap.
                    if (!bitmapImage.IsRecycled)
                    {
                        target.SetImageBitmap(bitmapImage);
                    }
                }
                else if (value is string url)
                {
                    // High priority asks Glide to start this load ahead of lower-priority
                    // requests; if the download fails, the placeholder drawable is shown instead.
                    if (url.IsNotNullOrWhiteSpace())
                    {
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                   .Load(url)
                                   .Apply(new Bumptech.Glide.Request.RequestOptions().Error(Resource.Drawable.square_image_placeholder).SetPriority(Bumptech.Glide.Priority.High))
                                   .Into(target);
                    }
                    else
                    {
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                   .Load(Resource.Drawable.square_image_placeholder)
                                   .Apply(new Bumptech.Glide.Request.RequestOptions().CenterCrop())
                                   .Into(target);
                    }
                }
            }
            else
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                           .Load(Resource.Drawable.square_image_placeholder)
                           .Apply(new Bumptech.Glide.Request.RequestOptions().CenterCrop())
                           .Into(target);
            }
        }
    }
}
