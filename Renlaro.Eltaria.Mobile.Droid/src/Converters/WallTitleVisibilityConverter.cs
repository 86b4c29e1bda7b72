/*
 * Decides title visibility by the post's network. Posts from eltaria, Eltaria_Test, twitter,
 * instagram and facebook have the title collapsed.
 */
using System;
using System.Globalization;

using Android.Graphics;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;


namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class WallTitleVisibilityConverter : MvxBaseVisibilityValueConverter<EltariaPostSdo>
    {
        protected override MvxVisibility Convert(EltariaPostSdo value, object parameter, CultureInfo culture)
        {
            var socialNetworkName = value.SocialNetwork();

            switch (socialNetworkName)
            {
                case SocialNetworkNameSdo.eltaria:
                case SocialNetworkNameSdo.Eltaria_Test:
                case SocialNetworkNameSdo.twitter:
                case SocialNetworkNameSdo.instagram:
                case SocialNetworkNameSdo.facebook:
                    return MvxVisibility.Collapsed;

                // Every other network, including any enum member added later, shows the title
                // unless it is listed above.
                default:
                    return MvxVisibility.Visible;
            }
        }
    }
}
