/*
 * Decides whether a post shows its published-by line. The line is shown for posts from any network
 * other than eltaria. For eltaria posts it is shown only for the prognostic validation and
 * lifecycle message types.
 */
using System;
using System.Globalization;
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class PostToPublishedByVisibilityConverter : MvxBaseVisibilityValueConverter<EltariaPostSdo>
    {
        protected override MvxVisibility Convert(EltariaPostSdo value, object parameter, CultureInfo culture)
        {
            // A null post collapses the line.
            if (value == null)
                return MvxVisibility.Collapsed;

             
            if (value.SocialNetwork() != SocialNetworkNameSdo.eltaria)
                return MvxVisibility.Visible;

            if (value.PostSocType == PostSocTypeSdo.MatchPrognosticValidation || value.PostSocType == PostSocTypeSdo.BareMessageLifecycle)
                return MvxVisibility.Visible;

            // All other eltaria post types collapse the line.
            return MvxVisibility.Collapsed;
        }
    }
}
