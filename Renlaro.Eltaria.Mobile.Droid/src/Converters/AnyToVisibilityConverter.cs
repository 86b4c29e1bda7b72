/*
 * Maps a collection to an Android view state. Normally the view is visible only when the
 * collection has items. With the parameter "inverted" it is visible only when the collection is
 * null or empty, as for an empty-list placeholder.
 */
using System;
using System.Collections;
using System.Globalization;
using Android.Views;
using MvvmCross.Binding.Extensions;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class AnyToVisibilityConverter : MvxValueConverter<IEnumerable, ViewStates>
    {
        protected override ViewStates Convert(IEnumerable value, Type targetType, object parameter, CultureInfo culture)
        {
            ViewStates state = ViewStates.Gone;
            // The cast needs the parameter to be a string or null; a parameter of any other type
            // throws here.
            if (((string)parameter) == "inverted") // usefull for EmptyList Item
            {
                if (value == null)
                {
                    return ViewStates.Visible;
                }

                // Count is the MvvmCross extension over non-generic IEnumerable, imported above,
                // and walks the items to count them.
                if (value.Count()<=0)
                {
                    return ViewStates.Visible;
                }
            }
            else
            {
                if (value == null)
                {
                    return ViewStates.Gone;
                }

                if (value.Count() <= 0)
                {
                    return ViewStates.Gone;
                }

                state = ViewStates.Visible;
            }
            // An inverted binding with a non-empty list reaches here with state still Gone, its
            // initial value.
            return state;
        }
    }
}
