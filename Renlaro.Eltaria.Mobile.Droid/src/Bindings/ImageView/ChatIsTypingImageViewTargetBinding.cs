/*
 * Shows a typing user's picture. A null or blank string loads the default avatar tinted with the
 * theme's view colour, and any other string is loaded by Glide as a circle-cropped image.
 */
using Bumptech.Glide.Request;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class ChatIsTypingImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public ChatIsTypingImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            if (value.IsNullOrWhiteSpace())
            {
                target.Context.WithCurrentFragmentOrDefaultContext()
                    .Load(Resource.Drawable.user_default_orange).Into(target);

                target.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            }
            else
            {
                // Without this, a filter left by the blank-value branch would tint the loaded
                // photo.
                target.SetColorFilter(null); //To reset tint
                // SkipMemoryCache(true) makes Glide bypass its memory cache for this picture, and
                // a failed load shows the ActionProfile_48 drawable instead.
                target.Context.WithCurrentFragmentOrDefaultContext()
                    .Load(value).SkipMemoryCache(true)
                    .Apply(RequestOptions.CircleCropTransform().Error(Resource.Drawable.ActionProfile_48))
                    .Into(target);
            }
        }
    }
}
