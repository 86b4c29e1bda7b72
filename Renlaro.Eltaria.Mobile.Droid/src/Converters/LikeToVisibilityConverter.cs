/*
 * Shows a view only when the bound string equals the binding parameter, so one converter can
 * reveal the control that matches a given value.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.Converters;
using Eltaria.Mobile.Core.ViewModels.Wall;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class LikeToVisibilityConverter :
        MvxBaseVisibilityValueConverter<string>
    {
        protected override MvxVisibility Convert(string value, object parameter, CultureInfo culture)
        {
            MvxVisibility vis = MvxVisibility.Collapsed;
            // A null parameter collapses the view. A string parameter is compared by exact,
            // case-sensitive text, e.g. parameter "up" with value "Up" collapses.
            if (parameter != null && parameter.Equals(value))
            {
                vis = MvxVisibility.Visible;
            }
            return vis;
        }
    }
}
