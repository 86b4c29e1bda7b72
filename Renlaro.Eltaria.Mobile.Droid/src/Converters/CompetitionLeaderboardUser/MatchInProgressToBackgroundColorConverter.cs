/*
 * Picks a background colour for a match. It returns the theme's primary background colour, parsed
 * from hex, when the match has begun but has no result set, and white otherwise.
 */
using System;
using System.Drawing;
using System.Globalization;
using MvvmCross.Plugin.Color;

using Eltaria.DataObject.Competition;
using Eltaria.Mobile.Core.Services.Theme;
using Xamarin.Essentials;
using Color = System.Drawing.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.CompetitionLeaderboardUser
{
    public class MatchInProgressToBackgroundColorConverter: MvxColorValueConverter<PostSocMatchSdo>
    {
        protected override Color Convert(PostSocMatchSdo value, object parameter, CultureInfo culture)
        {
            // The start time is compared with UtcNow, so BeginDate should be in UTC. A match
            // starting exactly now counts as begun.
            if (!value.IsMatchResultSet && value.Match.BeginDate <= DateTime.UtcNow)
            {
                return ColorConverters.FromHex(ThemeService.Instance.PrimaryBackgroundColor);
            }

            return Color.White;
        }
    }
}
