/*
 * Shows a social connection login, falling back to the binding parameter as default text when the
 * login is blank.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.SocialNetworks
{
    public class  SocialNetworkConnectionLoginToTextConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            var defaultText = parameter as string;

            // A blank login with a missing, non-string or blank parameter yields an empty string,
            // never null.
            if (value.IsNullOrWhiteSpace())
            {
                if (defaultText.IsNullOrWhiteSpace())
                {
                    return string.Empty;
                }
                return defaultText;
            }
            return value;
        }
    }
}
