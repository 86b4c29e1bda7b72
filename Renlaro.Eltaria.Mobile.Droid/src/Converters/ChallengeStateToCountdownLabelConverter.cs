/*
 * Returns the localization key for a challenge's countdown caption: a beginning-in label for a
 * created challenge and an ending-in label while it is in progress.
 */
using System;
using System.Globalization;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Converters;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ChallengeStateToCountdownLabelConverter : MvxValueConverter<ChallengeStateSdo, string>
    {
        protected override string Convert(ChallengeStateSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case ChallengeStateSdo.Created:
                    return "Challenges:TxtChallengeBeginningInLabel";
                case ChallengeStateSdo.InProgress:
                    return "Challenges:TxtChallengeEndingInLabel";
                // Any other state returns an empty string instead of a key.
                default:
                    return string.Empty;
            }
        }
    }
}
