/*
 * Formats a points count with the localised singular or plural label from the embedded User
 * resources.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class PointsToLabelConverter :
        MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only counts above 1 use the plural label, so 0, 1 and negatives all take the
            // singular one, e.g. 1 gives "1 " plus PointLabel.
            if (value > 1)
            {
                return value.ToString() + " " + global::Eltaria.Mobile.EmbeddedResources.User.PointsLabel;
            }
            else
            {
                return value.ToString() + " " + global::Eltaria.Mobile.EmbeddedResources.User.PointLabel;
            }            
        }
    }
}
