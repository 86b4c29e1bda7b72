/*
 * Shows a chat message's acknowledgement state as a tinted icon. No value shows nothing, an empty
 * Guid shows the alarm icon, and any other Guid shows the check icon, and both icons get the same
 * theme colour.
 */
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.Services.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class ChatAcknowledgmentImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, Guid?>
    {
        public ChatAcknowledgmentImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, Guid? value)
        {
            // Clears the view through Glide before every value. A null value therefore leaves it
            // empty, and an earlier pending load cannot land on top of the new one.
            target.Context.WithCurrentFragmentOrDefaultContext().Clear(target);
            if (!value.HasValue)
            {
                return;
            }

            if (value == Guid.Empty)
            {
                target.Context.WithCurrentFragmentOrDefaultContext()
                    .Load(StringExtensions.ToDrawableResourceId("ic_alarm_24dp"))
                    .Into(target);

                // SrcIn keeps the icon's alpha shape and replaces its pixels with the theme
                // colour.
                target.SetColorFilter(ThemeService.Instance.ChatOutcomingDateForegroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            }
            else
            {
                target.Context.WithCurrentFragmentOrDefaultContext()
                    .Load(StringExtensions.ToDrawableResourceId("ic_check_white_24dp"))
                    .Into(target);

                target.SetColorFilter(ThemeService.Instance.ChatOutcomingDateForegroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            }
        }
    }
}
