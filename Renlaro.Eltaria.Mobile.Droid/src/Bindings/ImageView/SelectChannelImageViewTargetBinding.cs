/*
 * Shows a channel's picture in an ImageView and, when the channel has a thumbnail colour, a
 * rounded background behind it.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class SelectChannelImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, ChannelSdo>
    {
        public SelectChannelImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, ChannelSdo value)
        {
            // Returns before the clear, so a null channel leaves the previous picture and
            // background in place.
            if (value == null || target == null)
            {
                return;
            }

            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

            var imageUrl = value.ChannelPictureUrl;
            // A blank URL leaves the view empty after the clear, with only the background showing.
            if (imageUrl.IsNotNullOrWhiteSpace())
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(imageUrl)
                    .Into(target);
            }

            // With no colour the background is not reset and keeps whatever was set before. The 16
            // passed here is the corner radius given to GetRadiusCornerDrawable.
            if (value.ThumbnailBackgroundColor.IsNotNullOrWhiteSpace())
            {
                target.Background = ThemeHelper.GetRadiusCornerDrawable(value.ThumbnailBackgroundColor.ToAndroidColor(), 16);
            }
        }
    }
}
