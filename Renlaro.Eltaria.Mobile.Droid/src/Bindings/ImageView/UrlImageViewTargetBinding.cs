/*
 * Loads an image from a URL string into an ImageView through Glide, skipping the in-memory cache.
 */
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Binder class between an url and an Android ImageView
    /// </summary>
    public class UrlImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public UrlImageViewTargetBinding(Android.Widget.ImageView target)
           : base(target)
        {
        }

        /// <inheritdoc />
        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // Clearing runs for every value, so a null or blank URL leaves the view empty instead
            // of showing the previous image.
            target.Context.WithCurrentFragmentOrDefaultContext().Clear(target);
            if (value.IsNotNullOrWhiteSpace())
            {
                // SkipMemoryCache(true) stops Glide from reusing an in-memory copy of this URL, so
                // each bind reads from the disk cache or the network.
                target.Context.WithCurrentFragmentOrDefaultContext().Load(value).SkipMemoryCache(true).Into(target);
            }
        }
    }
}
