/*
 * Shows a view for a live event whose step is Published or PreLive. Live, Ended, Replay and any
 * other step collapse it.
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
    public class LiveIncomingToVisibilityConverter :
        MvxBaseVisibilityValueConverter<LiveEventStep>
    {
        protected override MvxVisibility Convert(LiveEventStep value, object parameter, CultureInfo culture)
        {
            // Published and PreLive are the two steps that come before Live in the switch cases
            // used across these converters.
            return value == LiveEventStep.Published || value == LiveEventStep.PreLive
                    ? MvxVisibility.Visible
                    : MvxVisibility.Collapsed;
        }
    }
}
