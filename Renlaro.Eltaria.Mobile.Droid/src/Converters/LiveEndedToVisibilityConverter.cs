/*
 * Shows a view only for a live event whose step is exactly Ended. Published, PreLive, Live, Replay
 * and any other step collapse it.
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
    public class LiveEndedToVisibilityConverter :
        MvxBaseVisibilityValueConverter<LiveEventStep>
    {
        protected override MvxVisibility Convert(LiveEventStep value, object parameter, CultureInfo culture)
        {
            // The inverted test means only an exact match with Ended reaches Visible.
            return value != LiveEventStep.Ended
                    ? MvxVisibility.Collapsed
                    : MvxVisibility.Visible;
        }
    }
}
