/*
 * Loads a small-size CDN image for a challenge list item from an image identifier string.
 */
using Android.Widget;
using Bumptech.Glide;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common.Configuration;
using ConfigurationSettings = Eltaria.Mobile.Common.Configuration.ConfigurationSettings;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    internal class ChallengListImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public ChallengListImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // Clearing first cancels the view's previous request, so a null value leaves the view
            // empty rather than showing an earlier image.
            Glide.With(target.Context).Clear(target);

            if (value == null)
            {
                return;
            }

            // The configured CDN template receives the identifier as format argument 0 and
            // MediaSize.Small as argument 1.
            var url = string.Format(ConfigurationSettings.ApplicationSettingsManager.CdnImageUrl, value, MediaSize.Small);
            Glide.With(target.Context).Load(url).Into(target);
        }
    }
}
