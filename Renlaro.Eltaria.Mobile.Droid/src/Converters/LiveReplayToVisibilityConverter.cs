/*
 * Shows a view only for a live event whose step is exactly Replay. Published, PreLive, Live, Ended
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
    public class LiveReplayToVisibilityConverter :
        MvxBaseVisibilityValueConverter<LiveEventStep>
    {
        protected override MvxVisibility Convert(LiveEventStep value, object parameter, CultureInfo culture)
        {
            // The inverted test means only an exact match with Replay reaches Visible.
            return value != LiveEventStep.Replay
                    ? MvxVisibility.Collapsed
                    : MvxVisibility.Visible;
        }
    }
}
