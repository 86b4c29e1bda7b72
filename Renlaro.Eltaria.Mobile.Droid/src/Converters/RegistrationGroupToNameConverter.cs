/*
 * Lists a user's registration group names as one comma-separated string, e.g. groups A and B give
 * "A, B". A null or empty list gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Converters;
using Eltaria.DataObject.UserGroup;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class RegistrationGroupToNameConverter :
        MvxValueConverter<List<HierarchicalGroupExtendedSdo>, string>
    {
        protected override string Convert(List<HierarchicalGroupExtendedSdo> value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || !value.Any())
            {
                return string.Empty;
            }
            // A group with a null Name adds an empty entry, because string.Join writes null items
            // as empty text.
            return string.Join(", ", value.Select(g => g.Name));
        }
    }
}
