/*
 * Picks a channel's accent colour from Android colour resources. It checks the buzz, news and My
 * Eltaria flags in that order and falls back to transparent.
 */
using System;
using System.Drawing;
using System.Globalization;
using AndroidX.Core.Content;
using MvvmCross.Plugin.Color;
using Eltaria.DataObject.Channel;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class ChannelToColorConverter : MvxColorValueConverter<ChannelSdo>
    {
        protected override Color Convert(ChannelSdo value, object parameter, CultureInfo culture)
        {
            // Order matters: a channel with several flags set gets the first match, buzz before
            // news before My Eltaria.
            if (value.IsBuzzChannel)
            {
                // ContextCompat.GetColor returns a packed ARGB int for the app context. Wrapping
                // it in an Android colour and calling ToArgb gives the same int to build the
                // System.Drawing colour.
                Android.Graphics.Color color = new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.colorPrimary));
                return Color.FromArgb(color.ToArgb());
            }

            if (value.IsNewsChannel)
            {
                Android.Graphics.Color color = new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.colorNews));
                return Color.FromArgb(color.ToArgb());
            }

            if (value.IsMyEltariaChannel)
            {
                Android.Graphics.Color color = new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.colorMyEltaria));
                return Color.FromArgb(color.ToArgb());
            }

            // Channels with none of the flags get the platform's transparent colour, whose alpha
            // is zero.
            Android.Graphics.Color colorDefault = new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.Transparent));
            return Color.FromArgb(colorDefault.ToArgb());
        }
    }
}
