/*
 * Picks a background drawable from a bound value. A non-empty Guid gives the drawable named green,
 * and anything else gives the one named blue. Bindings are one-way only, because ConvertBack
 * throws.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class IsInLeaderboardValueConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both drawables are created anew on every call, so each bound view gets its own
            // instances.
            ColorDrawable green = new ColorDrawable(Color.ParseColor("#74C049"));
            ColorDrawable blue = new ColorDrawable(Color.ParseColor("#00275D"));
            try
            {
                
                if (value is Guid)
                {
                    // The Guid is rebuilt from its string form. Any exception here falls through
                    // the empty catch to the blue result.
                    Guid guid = new Guid(value.ToString());
                    if (Guid.Empty != guid)
                    {                        
                        return green;
                    }
                }
            }
            catch (Exception)
            {

            }
            return blue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
