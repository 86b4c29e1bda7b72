/*
 * Loads the first media image of a post into an ImageView, sized to the device's full screen
 * width. The untyped binding casts the target and value and cancels any earlier Glide request on
 * the view. It then works out a height from the image's stored dimensions through ImageHelper and
 * requests the large CDN variant, with a placeholder if the load fails.
 */
using System;
using System.Linq;
using Android.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Binder class between a <see cref="EltariaPostSdo"/> and an Android ImageView
    /// </summary>
    public class LiveImageViewTargetBinding : MvxAndroidTargetBinding
    {
        public LiveImageViewTargetBinding(object target)
           : base(target)
        {
        }

        public override Type TargetType => typeof(Android.Widget.ImageView);

        /// <inheritdoc />
        protected override void SetValueImpl(object target, object value)
        {
            var imageview = (Android.Widget.ImageView)target;
            var postSdo = (EltariaPostSdo)value;

            if (postSdo != null)
            {
                // Force clear first in case image has been set previously
                imageview.Context.WithCurrentFragmentOrDefaultContext().Clear(imageview);

                // If the post has no first media item, nothing is loaded and the view stays in the
                // cleared state set above.
                var attachmentDefinition = postSdo.MediaList.Safe().FirstOrDefault();
                if (attachmentDefinition != null)
                {
                    var mediaWidth = attachmentDefinition.Image.Width;
                    var mediaHeight = attachmentDefinition.Image.Height;
                    var deviceWidth = imageview.Context.Resources.DisplayMetrics.WidthPixels;
                    var deviceDensity = imageview.Context.Resources.DisplayMetrics.Density;

                    var calculatedHeight = 0;
                    // If either stored dimension is zero, no aspect ratio can be formed, so the
                    // height comes from GetHdRatioHeight, which uses the width alone.
                    if (mediaWidth != 0 && mediaHeight != 0)
                    {
                        calculatedHeight = ImageHelper.GetAspectRatioHeight(deviceWidth, mediaWidth, mediaHeight, deviceDensity);
                    }
                    else
                    {
                        calculatedHeight = ImageHelper.GetHdRatioHeight(deviceWidth);
                    }

                    var mediaUrl = EltariaMediaHelper.GetMediaUrl(attachmentDefinition.Image.Url, MediaSize.Large);

                    // Override asks Glide for exactly deviceWidth by calculatedHeight pixels, and
                    // CenterCrop fills that box by trimming whatever overflows. A failed load
                    // shows image_place_holder.
                    imageview.Context.WithCurrentFragmentOrDefaultContext().Load(mediaUrl)
                                                .Apply(new RequestOptions().Override(deviceWidth, calculatedHeight).CenterCrop().Error(Resource.Drawable.image_place_holder))
                                                .Into(imageview);
                }
            }
        }
    }
}
