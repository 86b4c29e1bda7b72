/*
 * Chooses a text color for a match row: white while the match has begun and has no result yet, and
 * a fixed resource color otherwise.
 */
using System;
using System.Drawing;
using AndroidX.Core.Content;
using MvvmCross.Plugin.Color;
using Eltaria.DataObject.Competition;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.CompetitionLeaderboardUser
{
    public class MatchInProgressToTextColorConverter : MvxColorValueConverter<PostSocMatchSdo>
    {
        protected override Color Convert(PostSocMatchSdo value, object parameter, System.Globalization.CultureInfo culture)
        {
            Android.Graphics.Color nativeColor;

            // BeginDate is compared with DateTime.UtcNow, so it is treated as UTC. For example, a
            // match begun ten minutes ago with no result gives white, while a future or scored
            // match does not.
            if (!value.IsMatchResultSet &&
                value.Match.BeginDate <= DateTime.UtcNow)
            {
                nativeColor = new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White));
                // The resolved Android ARGB int is carried over to System.Drawing.Color through
                // ToArgb.
                return Color.FromArgb(nativeColor.ToArgb());
            }

            nativeColor = new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034157));
            return Color.FromArgb(nativeColor.ToArgb());
        }
    }
}
