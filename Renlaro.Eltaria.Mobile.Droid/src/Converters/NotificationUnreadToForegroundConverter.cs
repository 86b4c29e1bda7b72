/*
 * Picks the Android text colour for a notification: the theme's unread colour when the flag is
 * true, otherwise the general view foreground. Both are read from the theme and converted on each
 * call.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Eltaria.Mobile.Core.Services.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class NotificationUnreadToForegroundConverter : MvxValueConverter<bool, Color>
    {
        protected override Color Convert(bool value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            return value ? ThemeService.Instance.NotificationUnreadTextColor.ToAndroidColor() : ThemeService.Instance.ViewsForegroundColor.ToAndroidColor();
        }
    }
}
