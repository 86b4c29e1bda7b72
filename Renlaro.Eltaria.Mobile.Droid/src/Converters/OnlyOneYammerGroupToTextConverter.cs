/*
 * Builds a label naming a single Yammer group. The binding parameter is a text prefix, and the one
 * group's name is appended in bold. The result is empty text unless there is both a non-blank
 * prefix and exactly one group.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;
using MvvmCross.Converters;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.ViewModels.Wall;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class OnlyOneYammerGroupToTextConverter :
        MvxValueConverter<List<YammerGroup>, SpannableString>
    {
        protected override SpannableString Convert(List<YammerGroup> value, Type targetType, object parameter, CultureInfo culture)
        {
            // A parameter that is not a string becomes null through as and is treated as blank.
            var para = parameter as string;
            if (para.IsNullOrWhiteSpace())
            {
                return new SpannableString("");
            }
            // value?.Count is null for a null list, and null does not equal 1, so null, empty and
            // multi-group lists all give empty text.
            if (value?.Count != 1)
            {
                return new SpannableString("");
            }
            var groupName = value.First().Name;
            SpannableString parsedString =
                new SpannableString(para + groupName);

            // The bold span starts right after the prefix, e.g. prefix "In " and group "Ops" give
            // "In Ops", bold over characters 3 to 6.
            parsedString.SetSpan(new StyleSpan(TypefaceStyle.Bold), para.Length, para.Length + groupName.Length, SpanTypes.ExclusiveExclusive);
            
            return parsedString;
        }
    }
}
