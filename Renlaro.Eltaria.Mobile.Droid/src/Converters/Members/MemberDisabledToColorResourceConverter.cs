using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Members
{
    public class MemberDisabledToColorResourceConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                // Enabled members get blue and disabled ones the error colour, as the admin
                // converter gives the error colour to its true value.
                return Resource.Color.MyBlue;
            }

            return Resource.Color.BadgeErrorColor;
        }
    }
}
