/*
 * Maps a social network value to a display colour, a circular logo drawable id or a chooser logo
 * id. The three methods are separate switches with no shared state, and each case returns at once,
 * so case order does not matter. Values no case matches drop out of the switch to a fallback after
 * it: black for the colour, int.MinValue for both drawable lookups. The lists differ: EchoBoost
 * and vkontakte get a colour but no circle logo, and only three networks have a chooser logo, so a
 * new network needs a case in each method that should know it.
 */
using Android.Graphics;
using AndroidX.Core.Content;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class SocialNetworkNameSdoExtensions
    {
        /// <summary>
        /// Any network not listed here comes back as black instead of throwing.
        /// </summary>
        public static Color GetSocialNetworkColor(this SocialNetworkNameSdo name)
        {
            // Every colour is read from the app's colour resources through
            // AndroidService.Instance.Context at call time, so that context must be set before
            // this runs. ContextCompat.GetColor returns a packed ARGB int, which new Color turns
            // into the struct callers draw with.
            switch (name)
            {
                // The networks here are the same as in ToDrawable, plus EchoBoost and vkontakte;
                // keeping the two lists in step avoids a network that has a logo but draws in
                // black.
                case SocialNetworkNameSdo.facebook:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_facebook));

                case SocialNetworkNameSdo.WordPress:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_wordpress));

                case SocialNetworkNameSdo.instagram:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_instagram));

                case SocialNetworkNameSdo.tiktok:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_tiktok));

                case SocialNetworkNameSdo.google:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_google));

                case SocialNetworkNameSdo.wechat:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_wechat));

                case SocialNetworkNameSdo.twitter:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_twitter));

                // Media is not a social network in the usual sense, but it still has its own
                // colour and, in ToDrawable, its own circle logo.
                case SocialNetworkNameSdo.Media:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_media));

                // EchoBoost and Vk have no colour of their own and share the app blue.
                case SocialNetworkNameSdo.EchoBoost:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_app_blue));

                case SocialNetworkNameSdo.linkedin:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_linkedin));

                case SocialNetworkNameSdo.vkontakte:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_app_blue));

                case SocialNetworkNameSdo.Weibo:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_weibo));

                case SocialNetworkNameSdo.QqZone:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_qqzone));

                case SocialNetworkNameSdo.youtube:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_youtube));

                case SocialNetworkNameSdo.snapchat:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_snapchat));

                case SocialNetworkNameSdo.Baidu:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_baidu));

                case SocialNetworkNameSdo.xing:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_xing));

                case SocialNetworkNameSdo.Reddit:
                    return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.color_social_network_reddit));
            }

            // Reached by any value without a case above, including an integer cast to the enum
            // that names no member. A caller gets black rather than an exception, so a missing
            // case shows only as a wrong colour.
            return Color.Black;
        }

        /// <summary>
        /// Returns int.MinValue for networks without a circle logo, including EchoBoost and Vk.
        /// That is not a valid resource id, so callers check for it before using it.
        /// </summary>
        public static int ToDrawable(this SocialNetworkNameSdo name)
        {
            // Returns a compile-time resource id, so unlike GetSocialNetworkColor this needs no
            // context and can run before AndroidService is ready.
            switch (name)
            {
                case SocialNetworkNameSdo.facebook:
                    return Resource.Drawable.logo_circle_facebook;

                case SocialNetworkNameSdo.WordPress:
                    return Resource.Drawable.logo_circle_wordpress;

                case SocialNetworkNameSdo.instagram:
                    return Resource.Drawable.logo_circle_instagram;

                case SocialNetworkNameSdo.tiktok:
                    return Resource.Drawable.logo_circle_tiktok;

                case SocialNetworkNameSdo.google:
                    return Resource.Drawable.logo_circle_google;

                case SocialNetworkNameSdo.wechat:
                    return Resource.Drawable.logo_circle_wechat;

                case SocialNetworkNameSdo.Media:
                    return Resource.Drawable.logo_circle_media;

                case SocialNetworkNameSdo.twitter:
                    return Resource.Drawable.logo_circle_twitter;

                case SocialNetworkNameSdo.linkedin:
                    return Resource.Drawable.logo_circle_linkedin;

                case SocialNetworkNameSdo.Weibo:
                    return Resource.Drawable.logo_circle_weibo;

                case SocialNetworkNameSdo.QqZone:
                    return Resource.Drawable.logo_circle_qqzone;

                case SocialNetworkNameSdo.youtube:
                    return Resource.Drawable.logo_circle_youtube;

                case SocialNetworkNameSdo.snapchat:
                    return Resource.Drawable.logo_circle_snapchat;

                case SocialNetworkNameSdo.Baidu:
                    return Resource.Drawable.logo_circle_baidu;

                case SocialNetworkNameSdo.xing:
                    return Resource.Drawable.logo_circle_xing;

                case SocialNetworkNameSdo.Reddit:
                    return Resource.Drawable.logo_circle_reddit;
            }

            // Reached for EchoBoost, vkontakte and any value without a case; int.MinValue can
            // never be a generated resource id, which makes it a safe marker to test for.
            return int.MinValue;
        }

        /// <summary>
        /// Only Facebook, Google and WeChat have chooser logos. Every other network gets
        /// int.MinValue.
        /// </summary>
        public static int ToUgcChooserDrawable(this SocialNetworkNameSdo name)
        {
            // Holds a far shorter list than ToDrawable: only the networks offered in the
            // user-content chooser have a logo here, so most networks that have a circle logo
            // still get the fallback.
            switch (name)
            {
                case SocialNetworkNameSdo.facebook:
                    return Resource.Drawable.img_ugc_chooser_logo_facebook;

                case SocialNetworkNameSdo.google:
                    return Resource.Drawable.img_ugc_chooser_logo_google;

                case SocialNetworkNameSdo.wechat:
                    return Resource.Drawable.img_ugc_chooser_logo_wechat;
            }

            // Same marker as ToDrawable, so callers can use one check for both lookups.
            return int.MinValue;
        }
    }
}
