/*
 * Reports whether a UGC item's latest refusal carries a reason, for bindings that show or hide
 * that reason.
 */
using Android.Views;
using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.ApiExtended;
using System;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class HasRefusalReasonConverter :
        MvxValueConverter<UgcContentExtended, bool>
    {
        protected override bool Convert(UgcContentExtended value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or empty Statuses list, or no last refused status, yields false; otherwise
            // the result is whether Reason has non-whitespace text.
            return value.Statuses?.Count > 0 && value.LastRefusedStatus is { } lastStatus
                ? !string.IsNullOrWhiteSpace(lastStatus.Reason)
                : false;
        }
    }
}
