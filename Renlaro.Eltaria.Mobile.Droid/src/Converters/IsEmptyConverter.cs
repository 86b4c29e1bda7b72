/*
 * Reports true when the bound IList has no items, so a binding can show an empty state from the
 * list's Count.
 */
using Android.Views;
using MvvmCross.Converters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class IsEmptyConverter :
        MvxValueConverter<IList, bool>
    {
        protected override bool Convert(IList value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Count == 0;
        }
    }
}
