/*
 * Maps a post's publication state to a badge colour for MvvmCross colour bindings. Each call
 * resolves five Android colour resources through the context held by AndroidService, then picks
 * one of them by state. The result follows the resource named on each line, not the local
 * variable's name.
 */
using System;
using System.Drawing;
using System.Globalization;

using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.Plugin.Color;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.Theme;
using Color = System.Drawing.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class UgcStatusToColorConverter : MvxColorValueConverter<PostSocStateSdo>
    {
        protected override Color Convert(PostSocStateSdo value, object parameter, CultureInfo culture)
        {
            // All five colours are resolved on every call from the current Android context. Draft
            // and Awaiting share one colour, and Archived, Deleted, Hidden, None and any other
            // state share the grey.
            Color primaryColor = Color.FromArgb(new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.MyGreen)).ToArgb());
            Color successColor = Color.FromArgb(new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.Purple)).ToArgb());
            Color warningColor = Color.FromArgb(new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.Orange)).ToArgb());
            Color dangerColor = Color.FromArgb(new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.BadgeErrorColor)).ToArgb());
            Color infoColor = Color.FromArgb(new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.BadgeGrey)).ToArgb());

            switch (value)
            {
                case PostSocStateSdo.draft:
                    return primaryColor;


                case PostSocStateSdo.waitingvalidation:
                    return primaryColor;

                // Refused takes the Purple resource, which is held in successColor.
                case PostSocStateSdo.refused:
                    return successColor;

                // Scheduled takes the Orange resource.
                case PostSocStateSdo.Scheduled:
                    return warningColor;

                // Published takes BadgeErrorColor, which is held in dangerColor.
                case PostSocStateSdo.published:
                    return dangerColor;

                case PostSocStateSdo.archived:
                    return infoColor;

                case PostSocStateSdo.deleted:
                    return infoColor;

                case PostSocStateSdo.hiddendraft:
                    return infoColor;

                case PostSocStateSdo.none:
                    return infoColor;

                // States with no case here, such as processing and processingerror, also end up
                // with the grey, even though the label converter gives them their own text.
                default:
                    return infoColor;
            }
        }
    }
}
