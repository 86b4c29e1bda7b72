/*
 * Collapses a view for single match prognoses and shows it for every other prognosis type.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.Prognostic;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class PrognosisTypeToVisibilityConverter : MvxBaseVisibilityValueConverter<MatchPrognosisTypeSdo>
    {
        protected override MvxVisibility Convert(MatchPrognosisTypeSdo value, object parameter, CultureInfo culture)
        {
            if (value == MatchPrognosisTypeSdo.Single)
            {
                return MvxVisibility.Collapsed;
            }

            return MvxVisibility.Visible;
        }
    }
}
