/*
 * Turns an image URL into a width-sized one, with the width given as the binding parameter. The
 * sizing itself is left to the core converter of the same name.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class EltariaImageHandlerWidthConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            int width = 0;
            // A null or non-numeric parameter throws inside this try, and width stays 0.
            try
            {
                width = int.Parse(parameter.ToString());
            }
            catch (Exception)
            {
                //Attribute is 0
            }

            // A zero or negative width gives an empty string instead of a URL.
            if (width <= 0)
            {
                return string.Empty;
            }

            return global::Eltaria.Mobile.Core.Converters.EltariaImageHandlerWidthConverter.Convert(value, width);
        }
    }
}
