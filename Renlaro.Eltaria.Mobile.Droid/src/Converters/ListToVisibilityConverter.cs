/*
 * Maps a non-generic IList to visibility by passing it to the Core ListToVisibilityConverter, with
 * a flag for whether a binding parameter exists. The view is visible only when that call returns
 * true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Android.Views;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.Converters;
using Eltaria.Mobile.Core.ViewModels.Wall;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ListToVisibilityConverter :
        MvxBaseVisibilityValueConverter<IList>
    {
        /// <summary>
        /// A null list is handed on unchanged, so the Core call decides its result.
        /// </summary>
        protected override MvxVisibility Convert(IList value, object parameter, CultureInfo culture)
        {
            MvxVisibility vis = MvxVisibility.Collapsed;
            bool hasParameter = parameter != null;
            if (global::Eltaria.Mobile.Core.Converters.ListToVisibilityConverter.Convert(value, hasParameter))
            {
                vis = MvxVisibility.Visible;
            }
            return vis;
        }
    }
}
