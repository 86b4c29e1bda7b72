/*
 * Colours a challenge by its state, using hex colour strings read from the theme service on every
 * conversion rather than cached.
 */
using System;
using System.Drawing;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Plugin.Color;
using Eltaria.DataObject.Challenges;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ChallengeStateToColorConverter : MvxColorValueConverter<ChallengeStateSdo>
    {
        protected override Color Convert(ChallengeStateSdo value, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case ChallengeStateSdo.Created:
                    // FromHex parses the theme's string, so these theme values must be valid hex
                    // colour text.
                    return ColorConverters.FromHex(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChallengeCreated);

                case ChallengeStateSdo.InProgress:
                    return ColorConverters.FromHex(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChallengeInprogress);

                // Every state other than Created and InProgress uses the theme's ChallengeDefault
                // colour.
                default:
                    return ColorConverters.FromHex(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChallengeDefault);
            }
        }
    }
}
