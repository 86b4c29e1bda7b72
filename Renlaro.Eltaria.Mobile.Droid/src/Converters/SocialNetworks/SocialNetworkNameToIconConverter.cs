/*
 * Turns a social network value into the name of an icon resource. The interpolated enum member
 * name keeps its exact casing, so google gives "profile_connect_google_32dp" and Twitch gives
 * "social_Twitch_logo_36dp". Adding a new enum member needs a case here, or the member gets the
 * fallback icon.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Renlaro.Eltaria.Mobile.Droid.Utils.Enumerations;
using MvvmCross.Converters;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.SocialNetworks
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class SocialNetworkNameToIconConverter : MvxValueConverter<SocialNetworkNameSdo, string>
    {
        protected override string Convert(SocialNetworkNameSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            // Eltaria, Facebook, Google, LinkedIn and VoIS use the 32dp profile-connect icon; the
            // second group uses the 36dp logo.
            switch (value)
            {
                case SocialNetworkNameSdo.eltaria:
                case SocialNetworkNameSdo.facebook:
                case SocialNetworkNameSdo.google:
                case SocialNetworkNameSdo.linkedin:
                case SocialNetworkNameSdo.VoIS:
                    // VoIS, for example, becomes "profile_connect_VoIS_32dp", with the mixed case
                    // kept.
                    return $"profile_connect_{value}_32dp";

                case SocialNetworkNameSdo.youtube:
                case SocialNetworkNameSdo.pinterest:
                case SocialNetworkNameSdo.twitter:
                case SocialNetworkNameSdo.instagram:
                case SocialNetworkNameSdo.snapchat:
                case SocialNetworkNameSdo.Dailymotion:
                case SocialNetworkNameSdo.tiktok:
                case SocialNetworkNameSdo.Twitch:
                case SocialNetworkNameSdo.Reddit:
                case SocialNetworkNameSdo.vimeo:
                case SocialNetworkNameSdo.Wattpad:
                case SocialNetworkNameSdo.WordPress:
                case SocialNetworkNameSdo.Blogger:
                case SocialNetworkNameSdo.Medium:
                case SocialNetworkNameSdo.vkontakte:
                case SocialNetworkNameSdo.wechat:
                    // All sixteen members of this group share one pattern, so each needs a
                    // drawable named after its exact member name.
                    return $"social_{value}_logo_36dp";
            }
            // Any value not listed falls back to the 36dp Eltaria logo, which is spelled in
            // lowercase here, unlike the interpolated names.
            return "social_eltaria_logo_36dp";
        }
    }
}
