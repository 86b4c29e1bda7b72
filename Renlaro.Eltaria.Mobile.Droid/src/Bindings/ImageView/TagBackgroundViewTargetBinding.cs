/*
 * Shows a channel tag's picture in an ImageView over a circular colour background. Tags that are
 * not channels, or that have no Channel, leave the view unchanged.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class TagBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, TagElementViewModel>
    {
        public TagBackgroundViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, TagElementViewModel value)
        {
            if (value == null || target == null)
            {
                return;
            }

            if (value.IsChannel && value.Channel != null)
            {
                var imageUrl = value.Channel?.ChannelPictureUrl;
                // The view is cleared only when a new URL is present, so a channel with a blank
                // URL keeps whatever image the view already showed.
                if (imageUrl.IsNotNullOrWhiteSpace())
                {
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(imageUrl).Into(target);
                }

                // ChannelColor is read from the tag view model, not from the channel. Without it
                // the background is left as it was.
                if (value.ChannelColor.IsNotNullOrWhiteSpace())
                {
                    target.Background = ThemeHelper.GetCircleDrawable(value.ChannelColor.ToAndroidColor());
                }
            }
        }
    }
}
