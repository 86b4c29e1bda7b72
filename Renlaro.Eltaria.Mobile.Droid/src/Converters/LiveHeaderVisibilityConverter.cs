/*
 * Decides whether the live header is shown from a LiveHeaderViewModel's LiveState. It is visible
 * while the event is PreLive or Live, and collapsed for a null view model and for every other
 * state.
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
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Live;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class LiveHeaderVisibilityConverter :
        MvxBaseVisibilityValueConverter<LiveHeaderViewModel>
    {
        protected override MvxVisibility Convert(LiveHeaderViewModel value, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return MvxVisibility.Collapsed;
            }
            // Published, Ended and Replay fall to the default branch and collapse the header, as
            // does any other step value.
            switch (value.LiveState)
            {
                case LiveEventStep.PreLive:
                case LiveEventStep.Live:
                    return MvxVisibility.Visible;

                default:
                    return MvxVisibility.Collapsed;
            }
        }
    }
}
