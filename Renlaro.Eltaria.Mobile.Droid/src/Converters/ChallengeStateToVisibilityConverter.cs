/*
 * Turns a challenge state into an MvvmCross visibility value for bound views; the converter
 * parameter and culture are ignored.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.Challenges;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    /// <summary>
    /// Shown only while a challenge is created or in progress.
    /// </summary>
    public class ChallengeStateToVisibilityConverter : MvxBaseVisibilityValueConverter<ChallengeStateSdo>
    {
        protected override MvxVisibility Convert(ChallengeStateSdo value, object parameter, CultureInfo culture)
        {
            if (value == ChallengeStateSdo.Created || value == ChallengeStateSdo.InProgress)
            {
                return MvxVisibility.Visible;
            }

            // Every other state gets Collapsed rather than Hidden, so the view gives up its layout
            // space instead of leaving a blank gap.
            return MvxVisibility.Collapsed;
        }
    }
}
