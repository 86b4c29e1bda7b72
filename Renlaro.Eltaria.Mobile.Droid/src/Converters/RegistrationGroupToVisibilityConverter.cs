/*
 * Shows or hides a view by whether any registration groups are bound, with the parameter
 * "inverted" flipping the result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Views;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.ViewModels.Wall;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class RegistrationGroupToVisibilityConverter :
        MvxBaseVisibilityValueConverter<List<HierarchicalGroupExtendedSdo>>
    {
        protected override MvxVisibility Convert(List<HierarchicalGroupExtendedSdo> value, object parameter, CultureInfo culture)
        {
            // A parameter that is not a string becomes null through as and is treated as blank.
            var para = parameter as string;
            // With groups present, a blank parameter shows the view, "inverted" hides it, and any
            // other parameter text also shows it.
            if(value != null && value.Any())
            {
                if (para.IsNullOrWhiteSpace())
                {
                    return MvxVisibility.Visible;
                }
                else if(para == "inverted")
                {
                    return MvxVisibility.Collapsed;
                }
                return MvxVisibility.Visible;
            }

            // With a null or empty list, a blank parameter hides the view, "inverted" shows it,
            // and any other text shows it too. So only a blank or "inverted" parameter makes the
            // result depend on the list.
            if (para.IsNullOrWhiteSpace())
            {
                return MvxVisibility.Collapsed;
            }
            else if (para == "inverted")
            {
                return MvxVisibility.Visible;
            }
            return MvxVisibility.Visible;
        }
    }
}
