/*
 * Decides whether a share edit field is shown for a PostToShareContainer, collapsing it only when
 * neither the chosen target network nor the post's own network is set.
 */
using System;
using System.Globalization;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Converters.Containers;
using MvvmCross.Converters;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.ApiExtended;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class EditTextTwitterVisibilityConverter :
        MvxBaseVisibilityValueConverter<PostToShareContainer>
    {
        protected override MvxVisibility Convert(PostToShareContainer value, object parameter, CultureInfo culture)
        {
            MvxVisibility vis = MvxVisibility.Visible;
            // Both checks must be none to hide the field. A target of none with a post on any
            // other network, or the reverse, keeps it visible.
            if (value.TargetSocialNetworkNameSdo == SocialNetworkNameSdo.none &&
                value.ThePost.SocialNetwork() == SocialNetworkNameSdo.none)
            {
                vis = MvxVisibility.Collapsed;
            }
            return vis;
        }
    }
}
