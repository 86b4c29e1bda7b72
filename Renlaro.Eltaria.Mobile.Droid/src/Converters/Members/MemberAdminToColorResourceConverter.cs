/*
 * Maps an admin flag to an Android colour resource id. Admins get the badge error colour and
 * others get the blue colour.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Members
{
    public class MemberAdminToColorResourceConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
            {
                return Resource.Color.BadgeErrorColor;
            }

            return Resource.Color.MyBlue;
        }
    }
}
