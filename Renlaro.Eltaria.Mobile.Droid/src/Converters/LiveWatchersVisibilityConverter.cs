/*
 * Shows a view while a live event's step is PreLive or Live, so the view appears before the event
 * starts as well as during it. Every other step collapses it.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.Post.Live;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.Converters;
using Eltaria.Mobile.Core.ViewModels.Wall;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class LiveWatchersVisibilityConverter :
        MvxBaseVisibilityValueConverter<LiveEventStep>
    {
        protected override MvxVisibility Convert(LiveEventStep value, object parameter, CultureInfo culture)
        {
            return (value == LiveEventStep.Live || value == LiveEventStep.PreLive) 
                    ? MvxVisibility.Visible 
                    : MvxVisibility.Collapsed;
        }
    }
}
