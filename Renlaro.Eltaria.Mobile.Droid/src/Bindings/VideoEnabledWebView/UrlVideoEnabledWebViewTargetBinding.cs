using System;
using System.Globalization;
using Android.Util;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.VideoEnabledWebView
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class UrlVideoEnabledWebViewTargetBinding : MvxAndroidTargetBinding<Views.Controls.VideoEnabledWebView.VideoEnabledWebView, string>
    {
        public UrlVideoEnabledWebViewTargetBinding(Views.Controls.VideoEnabledWebView.VideoEnabledWebView target)
            : base(target)
        {
        }

        /// <summary>
        /// Null, empty or whitespace URLs are ignored and the web view keeps its current page.
        /// </summary>
        protected override void SetValueImpl(Views.Controls.VideoEnabledWebView.VideoEnabledWebView target, string value)
        {
            if (target != null && value.IsNotNullOrWhiteSpace())
            {
                //Transform Url
                DisplayMetrics metrics = AndroidService.Instance.DisplayMetrics;
                // Width in density-independent pixels, for example 1080 px at density 2.625 gives
                // about 411.43 dp. The number is formatted with the invariant culture, so its
                // decimal separator is always a period.
                float dpWidth = metrics.WidthPixels / metrics.Density;
                string url =
                    value.Replace("{VIDEO_WIDTH}", dpWidth.ToString(CultureInfo.InvariantCulture));

                // Only the first-level placeholder {VIDEO_WIDTH} is replaced; a URL without it is
                // loaded unchanged.
                target.LoadUrl(url);
            }
        }
    }
}
