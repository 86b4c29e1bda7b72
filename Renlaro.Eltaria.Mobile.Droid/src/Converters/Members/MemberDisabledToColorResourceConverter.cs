using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Members
{
    public class MemberDisabledToColorResourceConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
            {
                // The mapping runs the opposite way to the admin converter: true gives blue and
                // false gives the error colour.
                return Resource.Color.MyBlue;
            }

            return Resource.Color.BadgeErrorColor;
        }
    }
}
