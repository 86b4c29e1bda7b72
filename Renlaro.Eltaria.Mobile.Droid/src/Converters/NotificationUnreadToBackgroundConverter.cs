/*
 * Chooses a notification row's background from its unread flag, using the current theme colours
 * from ThemeService.Instance converted to Android colours.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Converters;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.Converters;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class NotificationUnreadToBackgroundConverter :
        MvxValueConverter<bool, ColorDrawable>
    {
        protected override ColorDrawable Convert(bool value, Type targetType, object parameter, CultureInfo cultureInfo)
        {
            // A read row (false) takes the standard views background; an unread row (true) takes
            // the dedicated unread colour. A new ColorDrawable is built on each call.
            if (!value)
            {
                return new ColorDrawable(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            }
            else
            {
                return new ColorDrawable(ThemeService.Instance.NotificationUnreadBgColor.ToAndroidColor());
            }
        }
    }
}
