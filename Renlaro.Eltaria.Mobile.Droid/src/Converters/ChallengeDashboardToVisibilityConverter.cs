/*
 * Shows a view when the bound value is a non-empty list of participating-user view models. With
 * the parameter "inverted" it shows the view only when that list is missing or empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Core.ViewModels.Challenges;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ChallengeDashboardToVisibilityConverter : MvxBaseVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            // A value of any other type fails the as-cast, becomes null and is treated like an
            // empty list.
            var viewModelList = value as IEnumerable<ChallengeParticipatingUserViewModel>;
            // A parameter that is not a string also becomes null, which means not inverted.
            var invert = parameter as string;
            if (viewModelList != null && viewModelList.Any())
            {
                if (invert == "inverted")
                {
                    return MvxVisibility.Collapsed;
                }

                return MvxVisibility.Visible;
            }

            if (invert == "inverted")
            {
                return MvxVisibility.Visible;
            }

            return MvxVisibility.Collapsed;
        }
    }
}
