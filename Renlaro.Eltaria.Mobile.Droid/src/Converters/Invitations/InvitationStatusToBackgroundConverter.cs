/*
 * Turns an invitation status into a background colour for MvvmCross colour bindings. Sent reads a
 * hex string from the theme service. The other statuses resolve Android colour resources through
 * the context held by AndroidService, so that context has to be available whenever binding runs.
 */
using System;
using System.Drawing;
using System.Globalization;

using Android.Graphics;
using AndroidX.Core.Content;

using MvvmCross.Plugin.Color;
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.Core.Services.Theme;
using Xamarin.Essentials;
using Color = System.Drawing.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Invitations
{
    public class InvitationStatusToBackgroundConverter : MvxColorValueConverter<InvitationStatusSdo>
    {
        protected override Color Convert(InvitationStatusSdo value, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case InvitationStatusSdo.Sent:
                    // A sent invitation uses the theme's background colour. Any status not listed
                    // falls back to the accepted green.
                    return ColorConverters.FromHex(ThemeService.Instance.PrimaryBackgroundColor);

                case InvitationStatusSdo.ACCEPTED:
                    // ContextCompat.GetColor returns a packed ARGB int. Wrapping it in an Android
                    // Color and calling ToArgb gives the int that System.Drawing.Color.FromArgb
                    // takes, because this converter must return a System.Drawing colour.
                    return Color.FromArgb(new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.MyGreen)).ToArgb());

                case InvitationStatusSdo.InvitationDeclined:
                    // A declined invitation takes the error badge colour resource.
                    return Color.FromArgb(new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.BadgeErrorColor)).ToArgb());

                default:
                    return Color.FromArgb(new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.MyGreen)).ToArgb());
            }
        }
    }
}
