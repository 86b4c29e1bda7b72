/*
 * Answers per-network questions for SocialNetworkNameSdo values: which actions a network supports,
 * plus its short code, display name, colours, picture paths and search cache key. Most predicates
 * test membership in a list built inline on each call; others read static lists and public arrays
 * that any caller can change, and such a change is seen by every method that reads them.
 * ToShortName feeds the picture builders and is partly reversed by GetSocialNetworkFromShortName,
 * so changing a code moves both image paths and reverse lookups. The string overloads parse a name
 * into the enum first and then call the enum overload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.EltariaSettings;

namespace Eltaria.DataObject.SocialNetwork
{
    /// <summary>
    /// Stateless apart from its field initialisers. None of those initialisers reads another field,
    /// so the order of the fields in the class does not matter.
    /// </summary>
    public static class SocialNetworkNameExtensionSdo
    {
        /// <summary>
        /// Read by IsConnectorAvailable. Only webhook-style and listed connectors appear here. This
        /// is a different set from GetConnectableNetworks.
        /// </summary>
        private static List<SocialNetworkNameSdo> _availableConnectors = new List<SocialNetworkNameSdo>() {
            SocialNetworkNameSdo.teams
            , SocialNetworkNameSdo.slack
            , SocialNetworkNameSdo.yammer
            , SocialNetworkNameSdo.facebookworkplace
            , SocialNetworkNameSdo.webhook
            , SocialNetworkNameSdo.microsoftsearch
        };

        /// <summary>
        /// Read by IsUserCardAvailable.
        /// </summary>
        private static List<SocialNetworkNameSdo> _userCardAvailableNetwork = new List<SocialNetworkNameSdo>() {
            SocialNetworkNameSdo.facebook
            , SocialNetworkNameSdo.facebookworkplace
            , SocialNetworkNameSdo.feedly
            , SocialNetworkNameSdo.google
            , SocialNetworkNameSdo.instagram
            , SocialNetworkNameSdo.linkedin
            , SocialNetworkNameSdo.mail
            , SocialNetworkNameSdo.rss
            , SocialNetworkNameSdo.podcast
            , SocialNetworkNameSdo.scoopit
            , SocialNetworkNameSdo.eltaria
            , SocialNetworkNameSdo.twitter
            , SocialNetworkNameSdo.vkontakte
            , SocialNetworkNameSdo.wechat
            , SocialNetworkNameSdo.xing
            , SocialNetworkNameSdo.yammer
        };

        /// <summary>
        /// Builds a new seven-entry list on every call, so the result depends on no shared state.
        /// facebook and google are accepted here but not by the user-page variant below.
        /// </summary>
        public static bool IsShareAddToQueuePossible(this SocialNetworkNameSdo snn)
        {
            var supportedNetworks = new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.vkontakte
                , SocialNetworkNameSdo.linkedin
                , SocialNetworkNameSdo.yammer
                , SocialNetworkNameSdo.twitter
                , SocialNetworkNameSdo.facebook
                , SocialNetworkNameSdo.google
                , SocialNetworkNameSdo.teams
            };

            return supportedNetworks.Contains(snn);
        }

        /// <summary>
        /// This list is the one above minus facebook and google, so any network accepted here is
        /// also accepted by IsShareAddToQueuePossible.
        /// </summary>
        public static bool IsShareAddToQueuePossibleForUserPage(this SocialNetworkNameSdo snn)
        {
            var supportedNetworks = new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.vkontakte
                , SocialNetworkNameSdo.linkedin
                , SocialNetworkNameSdo.yammer
                , SocialNetworkNameSdo.twitter
                , SocialNetworkNameSdo.teams
            };

            return supportedNetworks.Contains(snn);
        }

        /// <summary>
        /// Public and mutable array read by IsProNetwork. It also holds ratpsso, salesforce,
        /// sharepoint and eltariabackoffice, which the trusted list in IsProAndTrustedNetwork
        /// leaves out.
        /// </summary>
        public static SocialNetworkNameSdo[] ProNetworks = new[] {
            SocialNetworkNameSdo.adfs,
            SocialNetworkNameSdo.office365,
            SocialNetworkNameSdo.saml,
            SocialNetworkNameSdo.ratpsso,
            SocialNetworkNameSdo.openidconnect,
            SocialNetworkNameSdo.salesforce,
            SocialNetworkNameSdo.sharepoint,
            SocialNetworkNameSdo.eltariabackoffice,
            SocialNetworkNameSdo.engiesso,
            SocialNetworkNameSdo.googlesso,
            SocialNetworkNameSdo.oidc
        };

        /// <summary>
        /// Public and mutable array read by IsPersonalnetwork. openidconnect and googlesso appear
        /// both here and in ProNetworks.
        /// </summary>
        public static SocialNetworkNameSdo[] Personalnetwork = new[] {
            SocialNetworkNameSdo.facebook,
            SocialNetworkNameSdo.google,
            SocialNetworkNameSdo.linkedin,
            SocialNetworkNameSdo.twitter,
            SocialNetworkNameSdo.yammer,
            SocialNetworkNameSdo.instagram,
            SocialNetworkNameSdo.vkontakte,
            SocialNetworkNameSdo.viadeo,
            SocialNetworkNameSdo.xing,
            SocialNetworkNameSdo.openidconnect,
            SocialNetworkNameSdo.googlesso
        };

        /// <summary>
        /// Returns a nullable T so that a failed parse can be told apart from the enum's default
        /// member. With ignoreCase left true, "LinkedIn" parses to linkedin, while "nope" gives
        /// null. T must be an enum type, because Enum.TryParse throws ArgumentException for any
        /// other struct.
        /// </summary>
        public static T? ToEnumSafeSdo<T>(this string s, bool ignoreCase = true) where T : struct
        {
            T result;
            // Enum.TryParse also accepts numeric strings, including values that no member defines,
            // so "999" yields a non-null T that matches no named member. A null or empty s simply
            // returns null.
            if (Enum.TryParse(s, ignoreCase, out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Returns only the settings key; the lifetime it names is not read here. Every network in
        /// IsPostSocialNetwork except eltaria has a case, so passing eltaria throws.
        /// </summary>
        public static EltariaSettingsKeysSdo GetSearchTTLSettingKeySdo(this SocialNetworkNameSdo socialNetworkNameSdo)
        {
            switch (socialNetworkNameSdo)
            {
                case SocialNetworkNameSdo.twitter:
                    return EltariaSettingsKeysSdo.SearchTwitterTTL;
                case SocialNetworkNameSdo.facebook:
                    return EltariaSettingsKeysSdo.SearchFacebookTTL;
                case SocialNetworkNameSdo.linkedin:
                    return EltariaSettingsKeysSdo.SearchLinkedinTTL;
                case SocialNetworkNameSdo.yammer:
                    return EltariaSettingsKeysSdo.SearchYammerTTL;
                case SocialNetworkNameSdo.google:
                    return EltariaSettingsKeysSdo.SearchGoogleTTL;
                case SocialNetworkNameSdo.rss:
                // rss and podcast share one cache setting, so changing one changes both.
                case SocialNetworkNameSdo.podcast:
                    return EltariaSettingsKeysSdo.SearchRSSTTL;
                case SocialNetworkNameSdo.instagram:
                    return EltariaSettingsKeysSdo.SearchInstagramTTL;
                case SocialNetworkNameSdo.youtube:
                    return EltariaSettingsKeysSdo.SearchYoutubeTTL;
                case SocialNetworkNameSdo.xing:
                    return EltariaSettingsKeysSdo.SearchXingTTL;
                case SocialNetworkNameSdo.vkontakte:
                    return EltariaSettingsKeysSdo.SearchVKontakteTTL;
                // This key's name does not follow the network name, so tracing it by the network
                // name will not find it.
                case SocialNetworkNameSdo.renlaromediacenter:
                    return EltariaSettingsKeysSdo.SearchBMCTTL;
                case SocialNetworkNameSdo.viadeo:
                    return EltariaSettingsKeysSdo.SearchViadeoTTL;
                case SocialNetworkNameSdo.slideshare:
                    return EltariaSettingsKeysSdo.SearchSlideshareTTL;
                case SocialNetworkNameSdo.pinterest:
                    return EltariaSettingsKeysSdo.SearchPinterestTTL;
                case SocialNetworkNameSdo.curata:
                    return EltariaSettingsKeysSdo.SearchCurataTTL;
                case SocialNetworkNameSdo.scoopit:
                    return EltariaSettingsKeysSdo.SearchScoopItTTL;
                case SocialNetworkNameSdo.feedly:
                    return EltariaSettingsKeysSdo.SearchFeedlyTTL;
                case SocialNetworkNameSdo.facebookworkplace:
                    return EltariaSettingsKeysSdo.SearchFacebookWorkplaceTTL;
                case SocialNetworkNameSdo.tiktok:
                    return EltariaSettingsKeysSdo.SearchTiktokTTL;
                default:
                    // Only networks with a search cache setting are accepted. Any other value,
                    // such as teams or mail, throws, so callers must only pass searchable
                    // networks.
                    throw new ArgumentOutOfRangeException(nameof(socialNetworkNameSdo), socialNetworkNameSdo, null);
            }
        }

        /// <summary>
        /// oidc and office365 have no case and return None, even though both are in ProNetworks.
        /// openidconnect and custom both map to OpenIdConnect.
        /// </summary>
        public static AccessProviderTypeSdo GetAccessProviderTypeSdo(this SocialNetworkNameSdo socialNetworkNameSdo)
        {
            switch (socialNetworkNameSdo)
            {
                case SocialNetworkNameSdo.openidconnect:
                    return AccessProviderTypeSdo.OpenIdConnect;
                case SocialNetworkNameSdo.yammer:
                    return AccessProviderTypeSdo.Yammer;
                case SocialNetworkNameSdo.saml:
                    return AccessProviderTypeSdo.Saml;
                case SocialNetworkNameSdo.salesforce:
                    return AccessProviderTypeSdo.Salesforce;
                case SocialNetworkNameSdo.sharepoint:
                    return AccessProviderTypeSdo.SharePoint;
                case SocialNetworkNameSdo.linkedin:
                    return AccessProviderTypeSdo.LinkedIn;
                case SocialNetworkNameSdo.facebook:
                    return AccessProviderTypeSdo.Facebook;
                case SocialNetworkNameSdo.twitter:
                    return AccessProviderTypeSdo.Twitter;
                case SocialNetworkNameSdo.google:
                    return AccessProviderTypeSdo.Google;
                case SocialNetworkNameSdo.instagram:
                    return AccessProviderTypeSdo.Instagram;
                case SocialNetworkNameSdo.xing:
                    return AccessProviderTypeSdo.Xing;
                case SocialNetworkNameSdo.vkontakte:
                    return AccessProviderTypeSdo.VKontakte;
                case SocialNetworkNameSdo.tiktok:
                    return AccessProviderTypeSdo.Tiktok;
                case SocialNetworkNameSdo.ratpsso:
                    return AccessProviderTypeSdo.GarvivioSso;
                case SocialNetworkNameSdo.engiesso:
                    return AccessProviderTypeSdo.ObdelioSso;
                case SocialNetworkNameSdo.googlesso:
                    return AccessProviderTypeSdo.GoogleSso;
                case SocialNetworkNameSdo.adfs:
                    return AccessProviderTypeSdo.Adfs;
                // custom shares the OpenIdConnect provider type with openidconnect.
                case SocialNetworkNameSdo.custom:
                    return AccessProviderTypeSdo.OpenIdConnect;
                default:
                    // Networks with no access provider return None instead of throwing.
                    return AccessProviderTypeSdo.None;
            }
        }

        /// <summary>
        /// A hard-coded chain of equality tests, independent of every list in the class, so adding
        /// a network to GetConnectableNetworks does not make it connectable here. Any other value,
        /// including none, returns false.
        /// </summary>
        public static bool IsConnectPossible(this SocialNetworkNameSdo son)
        {
            // Narrower than GetConnectableNetworks: teams and oneDrive are left out.
            if (son == SocialNetworkNameSdo.twitter || son == SocialNetworkNameSdo.facebook || son == SocialNetworkNameSdo.linkedin || son == SocialNetworkNameSdo.yammer || son == SocialNetworkNameSdo.google || son == SocialNetworkNameSdo.vkontakte || son == SocialNetworkNameSdo.tiktok)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a one-entry exclusion list on each call and negates membership, so every unlisted
        /// value, including none, returns true.
        /// </summary>
        public static bool SharePreviewContainsTitle(this SocialNetworkNameSdo snn)
        {
            var og_title_not_taken_into_account_snn_list = new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.google
            };
            // Google is the only network whose share preview leaves out the og:title.
            return !og_title_not_taken_into_account_snn_list.Contains(snn);
        }

        /// <summary>
        /// google is in both exclusion lists, so its share preview has neither a title nor a
        /// description.
        /// </summary>
        public static bool SharePreviewContainsDescription(this SocialNetworkNameSdo snn)
        {
            var og_description_not_taken_into_account_snn_list = new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.vkontakte,
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.wechat,
                SocialNetworkNameSdo.google,
            };
            // The listed networks drop the og:description from the share preview. Every other
            // network keeps it.
            return !og_description_not_taken_into_account_snn_list.Contains(snn);
        }

        /// <summary>
        /// A new list is built on every call, so callers may modify it freely. It includes teams
        /// and oneDrive, which IsConnectPossible returns false for.
        /// </summary>
        public static List<SocialNetworkNameSdo> GetConnectableNetworks()
        {
            return new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.facebook,
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.vkontakte,
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.google,
                SocialNetworkNameSdo.yammer,
                SocialNetworkNameSdo.teams,
                SocialNetworkNameSdo.oneDrive,
                SocialNetworkNameSdo.tiktok,
            };
        }

        /// <summary>
        /// An allow list, the opposite polarity to the preview checks above: only linkedin and
        /// yammer return true, and every other value returns false.
        /// </summary>
        public static bool ShareAllowCustomPreview(this SocialNetworkNameSdo snn)
        {
            var allow_custom_preview_snn_list = new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.linkedin, SocialNetworkNameSdo.yammer
            };
            return allow_custom_preview_snn_list.Contains(snn);
        }

        /// <summary>
        /// Explicit cases replace the enum name with a label: twitter is shown as "X", yammer as
        /// "Viva Engage", twitterhashtag as "Hashtag" and cms as "Website". Every other member goes
        /// through the fallback.
        /// </summary>
        public static string GetDisplayName(this SocialNetworkNameSdo sn)
        {
            switch (sn)
            {
                case SocialNetworkNameSdo.twitter:
                    return "X";
                case SocialNetworkNameSdo.linkedin:
                    return "LinkedIn";
                case SocialNetworkNameSdo.facebookworkplace:
                    return "Workplace";
                case SocialNetworkNameSdo.mail:
                    return "E-Mail";
                case SocialNetworkNameSdo.youtube:
                    return "YouTube";
                case SocialNetworkNameSdo.twitterhashtag:
                    return "Hashtag";
                case SocialNetworkNameSdo.cms:
                    return "Website";
                case SocialNetworkNameSdo.nativemobile:
                    return "Mobile";
                case SocialNetworkNameSdo.tiktok:
                    return "TikTok";
                case SocialNetworkNameSdo.yammer:
                    return "Viva Engage";
                default:
                    // Fallback: the enum name with its first letter upper-cased, so xing becomes
                    // "Xing".
                    return StringExtensions.UppercaseFirst(sn.ToString());
            }
        }

        /// <summary>
        /// Calls ToShortName with version 0, so linkedin always gives "li" here, never "in" or
        /// "lk". The folder name is written literally rather than read from _networkFolder.
        /// </summary>
        public static string GetListPictoPublish(this SocialNetworkNameSdo snn)
        {
            // The leading slash makes the path root-relative. For example, linkedin gives
            // "/socialNetwork/linkedin/li.png".
            return string.Format(@"/socialNetwork/{0}/{1}.png", snn, snn.ToShortName());
        }

        /// <summary>
        /// A null string also reaches the default, because a switch on a null string matches no
        /// case label, so it returns eltaria.
        /// </summary>
        public static SocialNetworkNameSdo GetSocialNetworkFromShortName(this string shortSn)
        {
            // This only reverses a subset of ToShortName's codes, and the match is case-sensitive.
            // Any other code, including "gp", "ig" or a version variant such as "in", maps to
            // eltaria rather than failing.
            switch (shortSn)
            {
                case "li":
                    return SocialNetworkNameSdo.linkedin;
                case "ya":
                    return SocialNetworkNameSdo.yammer;
                case "tw":
                    return SocialNetworkNameSdo.twitter;
                case "xi":
                    return SocialNetworkNameSdo.xing;
                case "fb":
                    return SocialNetworkNameSdo.facebook;
                case "vk":
                    return SocialNetworkNameSdo.vkontakte;
                case "ti":
                    return SocialNetworkNameSdo.tiktok;
                default:
                    return SocialNetworkNameSdo.eltaria;
            }
        }

        /// <summary>
        /// Paid media is accepted for four networks only; facebook, google and every other value
        /// return false.
        /// </summary>
        public static bool IsValidPaidMedia(this SocialNetworkNameSdo sn)
        {
            switch (sn)
            {
                case SocialNetworkNameSdo.twitter:
                case SocialNetworkNameSdo.linkedin:
                case SocialNetworkNameSdo.vkontakte:
                case SocialNetworkNameSdo.xing:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsCompanyPageUserAccount(this SocialNetworkNameSdo sn)
        {
            return sn == SocialNetworkNameSdo.twitter;
        }

        /// <summary>
        /// True for twitter, facebook and linkedin only. google, which IsCompanyPageSupported
        /// accepts, is not among them.
        /// </summary>
        public static bool IsUserPublishingEnabled(this SocialNetworkNameSdo sn)
        {
            if (sn == SocialNetworkNameSdo.twitter || sn == SocialNetworkNameSdo.facebook || sn == SocialNetworkNameSdo.linkedin)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Produces the short code used in picture file names, some of which
        /// GetSocialNetworkFromShortName parses back. version defaults to 0 and changes the result
        /// only for rss, podcast and linkedin.
        /// </summary>
        public static string ToShortName(this SocialNetworkNameSdo sn, int version = 0)
        {
            // Networks without a case keep their enum name as the short name. For example,
            // sharepoint stays "sharepoint".
            string short_name = sn.ToString();
            switch(sn)
            {
                // Every two-letter code in this switch is distinct. GetSocialNetworkFromShortName
                // maps a code back to one network, so a reused code would make that lookup
                // ambiguous.
                case SocialNetworkNameSdo.facebookworkplace:
                    short_name = "fw";
                    break;
                case SocialNetworkNameSdo.facebook:
                    short_name = "fb";
                    break;
                case SocialNetworkNameSdo.google:
                    short_name = "gp";
                    break;
                case SocialNetworkNameSdo.linkedin:
                    short_name = "li";
                    break;
                case SocialNetworkNameSdo.twitter:
                    short_name = "tw";
                    break;
                case SocialNetworkNameSdo.yammer:
                    short_name = "ya";
                    break;
                case SocialNetworkNameSdo.rss:
                    short_name = "rs";
                    break;
                case SocialNetworkNameSdo.podcast:
                    short_name = "pd";
                    break;
                case SocialNetworkNameSdo.instagram:
                    short_name = "ig";
                    break;
                // "so" has no case in GetSocialNetworkFromShortName, yet it still maps back to
                // eltaria, because that method's default returns eltaria.
                case SocialNetworkNameSdo.eltaria:
                    short_name = "so";
                    break;
                case SocialNetworkNameSdo.vkontakte:
                    short_name = "vk";
                    break;
                case SocialNetworkNameSdo.youtube:
                    short_name = "yt";
                    break;
                case SocialNetworkNameSdo.renlaromediacenter:
                    short_name = "mc";
                    break;
                case SocialNetworkNameSdo.salesforce:
                    short_name = "sf";
                    break;
                case SocialNetworkNameSdo.viadeo:
                    short_name = "vd";
                    break;
                case SocialNetworkNameSdo.slideshare:
                    short_name = "ss";
                    break;
                case SocialNetworkNameSdo.office365:
                    short_name = "of";
                    break;
                case SocialNetworkNameSdo.adfs:
                    short_name = "ad";
                    break;
                case SocialNetworkNameSdo.pinterest:
                    short_name = "pi";
                    break;
                case SocialNetworkNameSdo.curata:
                    short_name = "cu";
                    break;
                case SocialNetworkNameSdo.xing:
                    short_name = "xi";
                    break;
                case SocialNetworkNameSdo.saml:
                    short_name = "sa";
                    break;
                case SocialNetworkNameSdo.ratpsso:
                    short_name = "ra";
                    break;
                case SocialNetworkNameSdo.openidconnect:
                    short_name = "oi";
                    break;
                case SocialNetworkNameSdo.scoopit:
                    short_name = "sc";
                    break;
                case SocialNetworkNameSdo.feedly:
                    short_name = "fy";
                    break;
                case SocialNetworkNameSdo.engiesso:
                    short_name = "en";
                    break;
                case SocialNetworkNameSdo.googlesso:
                    short_name = "gs";
                    break;
                case SocialNetworkNameSdo.wechat:
                    short_name = "wc";
                    break;
                case SocialNetworkNameSdo.twitterhashtag:
                    short_name = "th";
                    break;
                case SocialNetworkNameSdo.slack:
                    short_name = "sl";
                    break;
                case SocialNetworkNameSdo.teams:
                    short_name = "tm";
                    break;
                case SocialNetworkNameSdo.mail:
                    short_name = "ma";
                    break;
                case SocialNetworkNameSdo.vimeo:
                    short_name = "vi";
                    break;
                case SocialNetworkNameSdo.nativemobile:
                    short_name = "na";
                    break;
                case SocialNetworkNameSdo.cms:
                    short_name = "cm";
                    break;
                case SocialNetworkNameSdo.twilio:
                    short_name = "tl";
                    break;
                case SocialNetworkNameSdo.tiktok:
                    short_name = "ti";
                    break;

            }
            // Version overrides run after the switch and replace its result only for the cases
            // below. Every other network and version keeps the switch value, or sn.ToString() when
            // the switch has no case for it.
            if (version == 1 && sn == SocialNetworkNameSdo.rss)
                short_name = "rss";
            if (version == 1 && sn == SocialNetworkNameSdo.podcast)
                short_name = "pod";

            // Version 1 gives "in" and version 2 gives "lk". Any other version keeps "li", which
            // is also the only form GetSocialNetworkFromShortName accepts.
            if (version == 1 && sn == SocialNetworkNameSdo.linkedin)
                short_name = "in";
            if (version == 2 && sn == SocialNetworkNameSdo.linkedin)
                short_name = "lk";

            return short_name;
        }

        /// <summary>
        /// The same five networks that the non-mobile branch of IsSocialNetworkShareLink accepts.
        /// IsSocialNetworkShareLinkWithCode uses the same five too: facebook always, the other four
        /// only for app origins.
        /// </summary>
        public static bool IsClientShare(this SocialNetworkNameSdo sn)
        {
            return sn == SocialNetworkNameSdo.facebookworkplace
                    || sn == SocialNetworkNameSdo.wechat
                    || sn == SocialNetworkNameSdo.facebook
                    || sn == SocialNetworkNameSdo.xing
                    || sn == SocialNetworkNameSdo.twitter;
        }

        /// <summary>
        /// The switch has no default, so every network other than youtube and vimeo falls through
        /// to the null return.
        /// </summary>
        public static EmbedMediaProviderSdo? GetEmbedMediaProviderSdo(this SocialNetworkNameSdo sn)
        {
            switch (sn)
            {
                case SocialNetworkNameSdo.youtube:
                    return EmbedMediaProviderSdo.Youtube;
                case SocialNetworkNameSdo.vimeo:
                    return EmbedMediaProviderSdo.Vimeo;
            }

            return null;
        }

        public static bool IsVideoConnector(this SocialNetworkNameSdo sn)
        {
            // Only networks that map to an embed provider, youtube and vimeo, count as video
            // connectors.
            return GetEmbedMediaProviderSdo(sn) != null;
        }

        /// <summary>
        /// Reads the private _availableConnectors list. microsoftsearch is listed there but is the
        /// one network IsConnectorWithTargetUrl rejects, so it is the only available connector
        /// without a target URL.
        /// </summary>
        public static bool IsConnectorAvailable(this SocialNetworkNameSdo sn)
        {
            return _availableConnectors.Contains(sn);
        }

        /// <summary>
        /// True for teams and slack only. The webhook member, though it is in _availableConnectors,
        /// does not match this test.
        /// </summary>
        public static bool IsWebhookConnector(this SocialNetworkNameSdo sn)
        {
            return sn == SocialNetworkNameSdo.teams || sn == SocialNetworkNameSdo.slack;
        }

        public static bool IsConnectorWithTargetUrl(this SocialNetworkNameSdo sn)
        {
            // Every connector except microsoftsearch needs a target URL.
            return sn != SocialNetworkNameSdo.microsoftsearch;
        }

        /// <summary>
        /// The three connector checks split the listed connectors: yammer uses a group id,
        /// facebookworkplace an access token, and teams and slack are webhooks. The webhook member
        /// and microsoftsearch match none of the three.
        /// </summary>
        public static bool IsGroupIdConnector(this SocialNetworkNameSdo sn)
        {
            return sn == SocialNetworkNameSdo.yammer;
        }

        public static bool IsAccessTokenConnector(this SocialNetworkNameSdo sn)
        {
            return sn == SocialNetworkNameSdo.facebookworkplace;
        }

        /// <summary>
        /// Same six networks as IsShareAddToQueuePossible, minus teams. A new array is built on
        /// each call and searched with LINQ Contains.
        /// </summary>
        public static bool CanEditShareTags(this SocialNetworkNameSdo sn)
        {
            return new[] {
                SocialNetworkNameSdo.facebook,
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.vkontakte,
                SocialNetworkNameSdo.yammer,
                SocialNetworkNameSdo.google
            }.Contains(sn);
        }

        public static int GetMinMediasPerPost(this SocialNetworkNameSdo sn)
        {
            // Every network requires at least one media per post.
            return 1;
        }

        /// <summary>
        /// GetMinMediasPerPost always returns 1, so together the valid count is exactly 1 for
        /// google, 1 to 4 for twitter, 1 to 9 for linkedin, 1 to 42 for facebook, and 1 to 12 for
        /// any other value.
        /// </summary>
        public static int GetMaxMediasPerPost(this SocialNetworkNameSdo sn)
        {
            switch (sn)
            {
                case SocialNetworkNameSdo.linkedin:
                    // Per-network upper bound on attached medias. Networks not listed here allow
                    // 12.
                    return 9;
                case SocialNetworkNameSdo.twitter:
                    return 4;
                case SocialNetworkNameSdo.facebook:
                    return 42;
                case SocialNetworkNameSdo.google:
                    return 1;
                default:
                    return 12;
            }
        }

        /// <summary>
        /// An exclusion check: every value except google, including none, returns true.
        /// </summary>
        public static bool IsPagePostRetrievePossible(this SocialNetworkNameSdo snn)
        {
            return snn != SocialNetworkNameSdo.google;
        }

        /// <summary>
        /// Not an extension method: it takes no network and returns the three networks in a new
        /// list on each call, so callers can change the result without affecting later calls.
        /// </summary>
        public static List<SocialNetworkNameSdo> UsersCanGiveAdminRightsForListening()
        {
            return new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.linkedin
                , SocialNetworkNameSdo.facebook
                , SocialNetworkNameSdo.instagram
            };
        }

        /// <summary>
        /// The private list behind this check is built once, when the class initialises, unlike the
        /// inline lists that other predicates rebuild on each call.
        /// </summary>
        public static bool IsUserCardAvailable(this SocialNetworkNameSdo snn)
        {
            return _userCardAvailableNetwork.Contains(snn);
        }

        /// <summary>
        /// viadeo only. viadeo is also the only network for which IsPAYOAlwaysOnTo is true.
        /// </summary>
        public static bool IsSsoLoginForbidden(this SocialNetworkNameSdo snn)
        {
            return snn == SocialNetworkNameSdo.viadeo;
        }

        /// <summary>
        /// Three networks, all of which IsSubmittedAlwaysTheSameAsPostUrl also accepts.
        /// </summary>
        public static bool IsEmbedlyExtractAlwaysEmpty(this SocialNetworkNameSdo snn)
        {
            switch (snn)
            {
                case SocialNetworkNameSdo.instagram:
                case SocialNetworkNameSdo.youtube:
                case SocialNetworkNameSdo.renlaromediacenter:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A superset of IsEmbedlyExtractAlwaysEmpty by exactly one network, scoopit.
        /// </summary>
        public static bool IsSubmittedAlwaysTheSameAsPostUrl(this SocialNetworkNameSdo snn)
        {
            return snn == SocialNetworkNameSdo.scoopit || snn == SocialNetworkNameSdo.instagram
                || snn == SocialNetworkNameSdo.renlaromediacenter || snn == SocialNetworkNameSdo.youtube;
        }

        public static bool IsCrossSharingRequiringSubmittedUrl(this SocialNetworkNameSdo sourceNetwork)
        {
            return sourceNetwork == SocialNetworkNameSdo.yammer;
        }

        /// <summary>
        /// An allow list of two: openidconnect and sharepoint. office365, adfs and every other
        /// value return false.
        /// </summary>
        public static bool IsAllowedExternalLoginForMicrosoft(this SocialNetworkNameSdo sourceNetwork)
        {
            var microsoft_whitelist = new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.openidconnect, SocialNetworkNameSdo.sharepoint
            };
            return microsoft_whitelist.Contains(sourceNetwork);
        }

        public static string ToFirstLetterUppercase(this SocialNetworkNameSdo socialNetworkName)
        {
            // Unlike GetProviderName, this keeps any inner capitals, so oneDrive becomes
            // "OneDrive".
            return socialNetworkName.ToString().UppercaseFirstInvariant();
        }

        public static bool IsPersonalnetwork(this SocialNetworkNameSdo n)
        {
            // Linear scan over a copy of the array, which is fine for a list this short.
            return Personalnetwork.ToList().Contains(n);
        }

        public static bool IsCreatedContentShareCommentPrefillEnabledWithLongContentDesc(this SocialNetworkNameSdo snn)
        {
            // This is the exact inverse of IsOgDescDisplayedForCreatedContentFantomPage, so the
            // two must stay in sync.
            return !snn.IsOgDescDisplayedForCreatedContentFantomPage();
        }

        /// <summary>
        /// True only for twitter, so IsCreatedContentShareCommentPrefillEnabledWithLongContentDesc
        /// is true for every other value, including none.
        /// </summary>
        public static bool IsOgDescDisplayedForCreatedContentFantomPage(this SocialNetworkNameSdo snn)
        {
            return snn == SocialNetworkNameSdo.twitter;
        }

        /// <summary>
        /// IsCompanyPageFollowersCountRetrieveSupported is this list without google.
        /// IsFollowersCountSupported swaps google for vkontakte.
        /// </summary>
        public static bool IsCompanyPageSupported(this SocialNetworkNameSdo snn)
        {
            return new List<SocialNetworkNameSdo>
            {
                SocialNetworkNameSdo.facebook,
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.google
            }.Contains(snn);
        }

        public static bool IsCompanyPageFollowersCountRetrieveSupported(this SocialNetworkNameSdo snn)
        {
            return new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.facebook,
                SocialNetworkNameSdo.twitter
            }.Contains(snn);
        }

        public static bool IsFollowersCountSupported(this SocialNetworkNameSdo snn)
        {
            return new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.facebook,
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.vkontakte,
            }.Contains(snn);
        }

        public static bool IsEltariaBackOffice(this SocialNetworkNameSdo snn)
        {
            return snn == SocialNetworkNameSdo.eltariabackoffice;
        }

        /// <summary>
        /// Nine networks in a new list on each call. viadeo, the network IsPAYOAlwaysOnTo forces,
        /// is not among them.
        /// </summary>
        public static List<SocialNetworkNameSdo> GetNetworkListForPostAsYourOwn()
        {
            return new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.facebook,
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.yammer,
                SocialNetworkNameSdo.facebookworkplace,
                SocialNetworkNameSdo.vkontakte,
                SocialNetworkNameSdo.xing,
                SocialNetworkNameSdo.wechat,
                SocialNetworkNameSdo.google,
            };
        }

        public static bool IsPAYOAlwaysOnTo(this SocialNetworkNameSdo targetNetwork)
        {
            var networkList = new List<SocialNetworkNameSdo>()
            {
                SocialNetworkNameSdo.viadeo,
            };
            // Only viadeo always forces post-as-your-own as a target.
            return networkList.Contains(targetNetwork);
        }

        public static bool IsPAYOAlwaysOnFrom(this SocialNetworkNameSdo sourceNetwork)
        {
            var networkList = new List<SocialNetworkNameSdo>()
            {
            };
            // The list is empty, so this method currently always returns false.
            return networkList.Contains(sourceNetwork);
        }

        public static bool IsShareScheduledPossible(this SocialNetworkNameSdo snn)
        {
            // Scheduled sharing uses the same list as IsSharePossible, so editing
            // IsSharePossibleList changes both.
            return IsSharePossibleList.Contains(snn);
        }

        /// <summary>
        /// Of the four internal networks, eltaria, yammer and teams are also in
        /// NonIEltariaNetworks. facebookworkplace is not, so IsNetworkTypeAnISocialNetwork is true
        /// for it.
        /// </summary>
        public static bool IsInternalNetwork(this SocialNetworkNameSdo snn)
        {
            return InternalNetworkList.Contains(snn);
        }

        public static bool IsMultishare(this SocialNetworkNameSdo source, SocialNetworkNameSdo target, bool isPostAsYourOwn, bool isVideoPost)
        {
            // isVideoPost does not affect the result.
            if (isPostAsYourOwn)
                return true;

            // A same-network share counts as a single share only when that network supports native
            // resharing. Post-as-your-own is always a multishare, whatever the networks.
            if (source == target && IsResharePossible(source))
                return false;

            // Reached for cross-network shares and for same-network shares without native
            // resharing. For example, twitter to linkedin gives true and facebook to facebook
            // gives true, while twitter to twitter already returned false above.
            return true;
        }

        /// <summary>
        /// Three networks. IsUnlikePossible also accepts three, but with yammer in place of
        /// vkontakte.
        /// </summary>
        public static bool IsResharePossible(this SocialNetworkNameSdo son)
        {
            return new[] {
                SocialNetworkNameSdo.vkontakte,
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.linkedin
            }.Contains(son);
        }

        public static string GetFollowersLabelTradKey(this SocialNetworkNameSdo sn)
        {
            // For example, linkedin gives "FRONT_FOLLOWERS_LINKEDIN". The key must exist in the
            // translation resources.
            return "FRONT_FOLLOWERS_" + sn.ToString().ToUpperInvariant();
        }

        public static string GetProviderName(this SocialNetworkNameSdo son)
        {
            // Lower-casing first means a camel-cased member becomes "Onedrive" rather than
            // "OneDrive".
            return son.ToString().ToLowerInvariant().UppercaseFirstInvariant();
        }

        /// <summary>
        /// Several networks share a value: twitter, twitterhashtag and tiktok; rss and podcast;
        /// google and youtube; renlaromediacenter and feedly.
        /// </summary>
        public static string ToNetworkBgColor(this SocialNetworkNameSdo sn)
        {
            // Unlisted networks get an empty colour.
            string backGroundNetworkColor = "";
            switch (sn)
            {

                case SocialNetworkNameSdo.facebookworkplace:
                    backGroundNetworkColor = "#383d4d";
                    break;
                case SocialNetworkNameSdo.facebook:
                    backGroundNetworkColor = "#3b5998";
                    break;
                case SocialNetworkNameSdo.linkedin:
                    backGroundNetworkColor = "#007bb6";
                    break;
                case SocialNetworkNameSdo.twitter:
                    backGroundNetworkColor = "#000000";
                    break;
                case SocialNetworkNameSdo.twitterhashtag:
                    backGroundNetworkColor = "#000000";
                    break;

                case SocialNetworkNameSdo.google:
                    backGroundNetworkColor = "#dd4b39";
                    break;
                case SocialNetworkNameSdo.eltaria:
                    backGroundNetworkColor = "#edba01";
                    break;
                case SocialNetworkNameSdo.instagram:
                    backGroundNetworkColor = "#517fa4";
                    break;
                case SocialNetworkNameSdo.yammer:
                    backGroundNetworkColor = "#0078d4";
                    break;
                case SocialNetworkNameSdo.rss:
                    backGroundNetworkColor = "#f68c1f";
                    break;
                case SocialNetworkNameSdo.podcast:
                    backGroundNetworkColor = "#f68c1f";
                    break;
                case SocialNetworkNameSdo.youtube:
                    backGroundNetworkColor = "#dd4b39";
                    break;
                case SocialNetworkNameSdo.renlaromediacenter:
                    backGroundNetworkColor = "#74c049";
                    break;
                case SocialNetworkNameSdo.salesforce:
                    backGroundNetworkColor = "#0072c6";
                    break;
                case SocialNetworkNameSdo.vkontakte:
                    backGroundNetworkColor = "#4d75a3";
                    break;
                case SocialNetworkNameSdo.viadeo:
                    backGroundNetworkColor = "#4a494d";
                    break;
                case SocialNetworkNameSdo.slideshare:
                    backGroundNetworkColor = "#f6921e";
                    break;
                case SocialNetworkNameSdo.pinterest:
                    backGroundNetworkColor = "#d01d15";
                    break;
                case SocialNetworkNameSdo.curata:
                    backGroundNetworkColor = "#818181";
                    break;
                case SocialNetworkNameSdo.xing:
                    backGroundNetworkColor = "#006464";
                    break;
                case SocialNetworkNameSdo.scoopit:
                    backGroundNetworkColor = "#6CAB36";
                    break;
                case SocialNetworkNameSdo.feedly:
                    backGroundNetworkColor = "#74c049";
                    break;
                case SocialNetworkNameSdo.tiktok:
                    backGroundNetworkColor = "#000000";
                    break;
            }
            return backGroundNetworkColor;
        }

        /// <summary>
        /// Differs from ToNetworkBgColor only for facebookworkplace, google, linkedin, viadeo and
        /// curata. Every other network, whether it has a case here or not, ends with its background
        /// value.
        /// </summary>
        public static string ToNetworkColor(this SocialNetworkNameSdo sn, string defaultColor = "")
        {
            string networkColor = defaultColor;
            switch (sn)
            {
                case SocialNetworkNameSdo.facebookworkplace:
                    networkColor = "#ffffff";
                    break;
                case SocialNetworkNameSdo.facebook:
                    networkColor = "#3b5998";
                    break;
                case SocialNetworkNameSdo.google:
                    networkColor = "#c30907";
                    break;
                case SocialNetworkNameSdo.linkedin:
                    networkColor = "#0073b2";
                    break;
                case SocialNetworkNameSdo.twitter:
                    networkColor = "#000000";
                    break;
                case SocialNetworkNameSdo.twitterhashtag:
                    networkColor = "#000000";
                    break;
                case SocialNetworkNameSdo.instagram:
                    networkColor = "#517fa4";
                    break;
                case SocialNetworkNameSdo.viadeo:
                    networkColor = "#ff6c11";
                    break;
                case SocialNetworkNameSdo.curata:
                    networkColor = "#00B1F0";
                    break;
                case SocialNetworkNameSdo.xing:
                    networkColor = "#006464";
                    break;
                case SocialNetworkNameSdo.tiktok:
                    networkColor = "#000000";
                    break;
                default:
                    // Networks without a text colour of their own use their background colour.
                    // That lookup returns "" for unlisted networks, which means defaultColor is
                    // never returned: every path assigns over it.
                    networkColor = sn.ToNetworkBgColor();
                    break;
            }
            return networkColor;
        }

        /// <summary>
        /// Parses the name with ToEnumSafe, not ToEnumSafeSdo, and then calls the enum overload
        /// with its default defaultColor.
        /// </summary>
        public static string ToNetworkColor(this string networkName)
        {
            if (String.IsNullOrWhiteSpace(networkName))
            {
                return "";
            }

            // An unknown or unparsable name falls back to eltaria, so it gets eltaria's colour
            // instead of an empty string. Only null or whitespace input yields "".
            return networkName.ToEnumSafe(SocialNetworkNameSdo.eltaria).ToNetworkColor();
        }

        #region Images    

        public static string GetDefaultAccountPicture(this SocialNetworkNameSdo snn, string cdnImageUrl, PostSocTypeSdo? postSocType = null, PostSocSubtypeSdo? pstSubType = null)
        {
            var imageUrl = "";
            // For example, linkedin gives "socialNetwork/linkedin/picto42_li.png". There is no
            // leading slash, so cdnImageUrl must end with "/".
            var webImageRelativeUrl = string.Format("{0}/{1}/picto42_{2}.png", _networkFolder, snn, snn.ToShortName());

            // Only eltaria with a post type uses the post-type avatar, and that path returns its
            // own full path without adding cdnImageUrl. Every other case builds
            // "socialNetwork/{enum}/picto42_{short}.png" under cdnImageUrl.
            if (snn == SocialNetworkNameSdo.eltaria)
            {
                if (postSocType != null)
                {
                    return postSocType.Value.GetDefaultAvatarImagePath(cdnImageUrl, pstSubType);
                }
                else
                {
                    imageUrl = webImageRelativeUrl;
                }

            }
            else
            {
                imageUrl = webImageRelativeUrl;
            }
            // cdnImageUrl is concatenated as it is. A null cdnImageUrl yields just the relative
            // path, because string concatenation treats null as empty.
            return cdnImageUrl + imageUrl;
            
        }

        
        /// <summary>
        /// For an eltaria post with a type, this returns the avatar path built from cdnImageUrl, so
        /// prefix has no effect in that case alone.
        /// </summary>
        public static string GetDefaultPicture60(this SocialNetworkNameSdo snn, string cdnImageUrl, PostSocTypeSdo? postSocType = null, PostSocSubtypeSdo? pstSubType = null, string prefix = "https://cdn.example/blob/images/")
        {
            var imageUrl = "";
            // For example, twitter gives "socialNetwork/twitter/tw_60.png".
            var webImageRelativeUrl = string.Format("{0}/{1}/{2}_60.png", _networkFolder, snn, snn.ToShortName());

            if (snn == SocialNetworkNameSdo.eltaria)
            {
                if (postSocType != null)
                {
                    return postSocType.Value.GetDefaultAvatarImagePath(cdnImageUrl, pstSubType);
                }
                else
                {
                    imageUrl = webImageRelativeUrl;
                }

            }
            else
            {
                imageUrl = webImageRelativeUrl;
            }
            // The network image is prefixed with prefix, not cdnImageUrl. cdnImageUrl is used only
            // by the post-type avatar branch.
            return prefix + imageUrl;
        }
        
        /// <summary>
        /// eltaria without a post type gives "socialNetwork/eltaria/picto_ms_so.png" under prefix,
        /// the same as any other network.
        /// </summary>
        public static string GetDefaultMsPicture(this SocialNetworkNameSdo snn, string cdnImageUrl, PostSocTypeSdo? postSocType = null, PostSocSubtypeSdo? pstSubType = null, string prefix = "https://cdn.example/blob/images/")
        {
            var imageUrl = "";
            // For example, facebook gives "socialNetwork/facebook/picto_ms_fb.png".
            var webImageRelativeUrl = string.Format("{0}/{1}/picto_ms_{2}.png", _networkFolder, snn, snn.ToShortName());

            if (snn == SocialNetworkNameSdo.eltaria)
            {
                if (postSocType != null)
                {
                    return postSocType.Value.GetDefaultAvatarImagePath(cdnImageUrl, pstSubType);
                }
                else
                {
                    imageUrl = webImageRelativeUrl;
                }

            }
            else
            {
                imageUrl = webImageRelativeUrl;
            }
            // As with GetDefaultPicture60, the result is rooted at prefix, not cdnImageUrl.
            return prefix + imageUrl;
        }

        // High resolution
        public static string GetDefaultAccountPictureHighRes(this SocialNetworkNameSdo snn, string cdnImageUrl, PostSocTypeSdo? postSocType = null, PostSocSubtypeSdo? pstSubType = null)
        {
            var imageUrl = "";
            // Both candidate paths are built up front and the switch picks one. For example, xing
            // gives "socialNetwork/xing/picto42_xi.png" and linkedin gives
            // "socialNetwork/linkedin/li_60.png".
            var webImageRelativeUrl = string.Format("{0}/{1}/{2}_60.png", _networkFolder, snn, snn.ToShortName());
            var webImageRelativeUrl42 = string.Format("{0}/{1}/picto42_{2}.png", _networkFolder, snn, snn.ToShortName());

            switch (snn)
            {
                case SocialNetworkNameSdo.yammer:
                case SocialNetworkNameSdo.viadeo:
                case SocialNetworkNameSdo.slideshare:
                case SocialNetworkNameSdo.pinterest:
                case SocialNetworkNameSdo.curata:
                case SocialNetworkNameSdo.xing:
                case SocialNetworkNameSdo.scoopit:
                case SocialNetworkNameSdo.feedly:
                    // These networks reuse the 42-pixel picture in place of a 60-pixel one.
                    imageUrl = webImageRelativeUrl42;
                    break;
                case SocialNetworkNameSdo.eltaria:
                    if (postSocType != null)
                    {
                        return postSocType.Value.GetDefaultAvatarImagePath(cdnImageUrl, pstSubType);
                    }
                    else
                    {
                        imageUrl = webImageRelativeUrl;
                    }
                    break;
                default:
                    imageUrl = webImageRelativeUrl;
                    break;

            }

            // Unlike GetDefaultPicture60, this roots the path at cdnImageUrl, so the same 60-pixel
            // file is reached from different roots depending on which method is called.
            return cdnImageUrl + imageUrl;
        }

        /// <summary>
        /// There is no eltaria special case and no cdnImageUrl, so eltaria gives
        /// "/Content/images/socialNetwork/eltaria/picto_mini_so.png" by default.
        /// </summary>
        public static string GetMiniPicto(this SocialNetworkNameSdo snn, string prefix = "/Content/images/")
        {
            // The default prefix gives, for example,
            // "/Content/images/socialNetwork/xing/picto_mini_xi.png".
            var webImageRelativeUrl = string.Format("{0}/{1}/picto_mini_{2}.png", _networkFolder, snn, snn.ToShortName());
            return prefix + webImageRelativeUrl;
        }
        #endregion Images


        public static bool IsSharePossible(this SocialNetworkNameSdo sn, bool withExtPlugin = false)
        {
            // The result depends only on IsSharePossibleList; withExtPlugin does not affect it.
            return IsSharePossibleList.Contains(sn);
        }

        /// <summary>
        /// The same entries as IsSharePossibleList minus google, but built inline, so writing to
        /// the shared array does not change this method.
        /// </summary>
        public static bool IsSharePossibleForUserPage(this SocialNetworkNameSdo sn)
        {
            return new[] {
                SocialNetworkNameSdo.facebook,
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.vkontakte,
                SocialNetworkNameSdo.yammer,
                SocialNetworkNameSdo.xing,
                SocialNetworkNameSdo.wechat,
                SocialNetworkNameSdo.instagram,
                SocialNetworkNameSdo.facebookworkplace,
                SocialNetworkNameSdo.mail,
                SocialNetworkNameSdo.cms,
                SocialNetworkNameSdo.teams
            }.Contains(sn);
        }

        /// <summary>
        /// eltaria and vkontakte are likeable here, but IsUnlikePossible returns false for both.
        /// </summary>
        public static bool IsLikePossible(this SocialNetworkNameSdo sn, bool withExtPlugin = false)
        {
            switch (sn)
            {
                case SocialNetworkNameSdo.twitter:
                case SocialNetworkNameSdo.linkedin:
                case SocialNetworkNameSdo.yammer:
                case SocialNetworkNameSdo.eltaria:
                case SocialNetworkNameSdo.vkontakte:
                    return true;
                case SocialNetworkNameSdo.google:
                    // Google is likeable only when the caller says the external plugin is
                    // available. Every other network ignores withExtPlugin.
                    return withExtPlugin;
                default:
                    return false;
            }
        }

        public static bool IsUnlikePossible(this SocialNetworkNameSdo sn)
        {
            switch (sn)
            {
                case SocialNetworkNameSdo.twitter:
                case SocialNetworkNameSdo.yammer:
                case SocialNetworkNameSdo.linkedin:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// wechat and teams are already in IsSharePossibleList, so while that array keeps its
        /// initial entries, only twitterhashtag, slack and oneDrive depend on the explicit tests.
        /// </summary>
        public static bool IsJsEnumLoadRequired(this SocialNetworkNameSdo sn)
        {
            // A network needs its client-side enum loaded if it posts, likes or shares. Wechat,
            // twitterhashtag, teams, slack and oneDrive are added because they may fall outside
            // those three checks.
            return (IsPostSocialNetwork(sn)
                    || IsLikePossible(sn)
                    || IsSharePossible(sn)
                    || SocialNetworkNameSdo.wechat == sn
                    || SocialNetworkNameSdo.twitterhashtag == sn
                    || SocialNetworkNameSdo.teams == sn
                    || SocialNetworkNameSdo.slack == sn
                    || SocialNetworkNameSdo.oneDrive == sn);
        }

        /// <summary>
        /// Twenty-one networks. This differs from IsSharePossible: rss, youtube and podcast post
        /// but cannot share, while mail, cms, wechat and teams share but do not post.
        /// </summary>
        public static bool IsPostSocialNetwork(this SocialNetworkNameSdo sn)
        {
            switch (sn)
            {
                case SocialNetworkNameSdo.twitter:
                case SocialNetworkNameSdo.facebook:
                case SocialNetworkNameSdo.linkedin:
                case SocialNetworkNameSdo.yammer:
                case SocialNetworkNameSdo.google:
                case SocialNetworkNameSdo.rss:
                case SocialNetworkNameSdo.eltaria:
                case SocialNetworkNameSdo.instagram:
                case SocialNetworkNameSdo.youtube:
                case SocialNetworkNameSdo.vkontakte:
                case SocialNetworkNameSdo.renlaromediacenter:
                case SocialNetworkNameSdo.viadeo:
                case SocialNetworkNameSdo.slideshare:
                case SocialNetworkNameSdo.pinterest:
                case SocialNetworkNameSdo.curata:
                case SocialNetworkNameSdo.xing:
                case SocialNetworkNameSdo.scoopit:
                case SocialNetworkNameSdo.feedly:
                case SocialNetworkNameSdo.facebookworkplace:
                case SocialNetworkNameSdo.tiktok:
                case SocialNetworkNameSdo.podcast:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// For example, yammer, teams and mail return true, while linkedin returns false.
        /// </summary>
        public static bool AlwaysAllowCrossSharing(this SocialNetworkNameSdo sn)
        {
            var returnValue = false;
            switch (sn)
            {
                case SocialNetworkNameSdo.twitter:
                case SocialNetworkNameSdo.facebook:
                case SocialNetworkNameSdo.linkedin:
                case SocialNetworkNameSdo.google:
                case SocialNetworkNameSdo.instagram:
                case SocialNetworkNameSdo.vkontakte:
                case SocialNetworkNameSdo.viadeo:
                case SocialNetworkNameSdo.facebookworkplace:
                    // The listed networks never allow cross-sharing unconditionally. Every other
                    // value, including none and unknown values, returns true.
                    returnValue = false;
                    break;
                default:
                    returnValue = true;
                    break;
            }
            return returnValue;
        }

        public static bool IsProNetwork(this SocialNetworkNameSdo sn)
        {
            return ProNetworks.Contains(sn);
        }

        /// <summary>
        /// An inline list, independent of the ProNetworks array. Every entry here is also in
        /// ProNetworks as initialised, so trusted implies pro while that array keeps its initial
        /// entries.
        /// </summary>
        public static bool IsProAndTrustedNetwork(this SocialNetworkNameSdo sn)
        {
            return new List<SocialNetworkNameSdo>
            {
                SocialNetworkNameSdo.adfs,
                SocialNetworkNameSdo.office365,
                SocialNetworkNameSdo.saml,
                SocialNetworkNameSdo.openidconnect,
                SocialNetworkNameSdo.engiesso,
                SocialNetworkNameSdo.googlesso,
                SocialNetworkNameSdo.oidc,
            }.Contains(sn);
        }

        /// <summary>
        /// scoopit and feedly only. Both are also in NonIEltariaNetworks, so
        /// IsNetworkTypeAnISocialNetwork is false for them.
        /// </summary>
        public static bool IsLinkableToManyUsers(this SocialNetworkNameSdo sn)
        {
            return new List<SocialNetworkNameSdo>
            {
                SocialNetworkNameSdo.scoopit,
                SocialNetworkNameSdo.feedly,
            }.Contains(sn);
        }

        public static bool IsProNetwork(this string sn)
        {
            if (string.IsNullOrWhiteSpace(sn))
            {
                return false;
            }

            SocialNetworkNameSdo socialNetworkNameSdo;
            // The string is lower-cased before a case-sensitive parse, so a mixed-case input such
            // as "ADFS" or "Adfs" still matches an enum member spelled in lower case. Members
            // spelled in camel case, such as oneDrive, can never match this way. A numeric string
            // parses to its enum value, and that value must then appear in ProNetworks.
            return Enum.TryParse(sn.ToLowerInvariant(), out socialNetworkNameSdo) && socialNetworkNameSdo.IsProNetwork();
        }

        public static bool IsProAndTrustedNetwork(this string sn)
        {
            if (string.IsNullOrWhiteSpace(sn))
            {
                return false;
            }

            SocialNetworkNameSdo socialNetworkNameSdo;
            // Same parse rule as IsProNetwork(string): lower-casing means only enum members with
            // all-lower-case names can be matched. A null, empty or whitespace input returns false
            // before parsing.
            return Enum.TryParse(sn.ToLowerInvariant(), out socialNetworkNameSdo) && socialNetworkNameSdo.IsProAndTrustedNetwork();
        }

        /// <summary>
        /// Returns "" for networks without a known profile URL. The account values are appended
        /// without encoding.
        /// </summary>
        [Obsolete("Utiliser la données en propriété du SOA")]
        public static string GetUserSoaLink(this SocialNetworkNameSdo snn, string accountId, string accountKey)
        {
            // Starts empty, so networks without a case and the explicit empty cases (google,
            // vkontakte, viadeo, linkedin, yammer) all return "". facebook appends accountKey,
            // while the other filled cases append accountId.
            var returnValue = "";
            switch (snn)
            {
                case SocialNetworkNameSdo.facebook:
                    returnValue = "https://www.facebook.com/" + accountKey;
                    break;
                case SocialNetworkNameSdo.google:
                    returnValue = "";
                    break;
                case SocialNetworkNameSdo.instagram:
                    returnValue = "https://instagram.com/" + accountId;
                    break;
                case SocialNetworkNameSdo.twitter:
                    returnValue = "https://twitter.com/" + accountId;
                    break;
                case SocialNetworkNameSdo.vkontakte:
                    returnValue = "";
                    break;
                case SocialNetworkNameSdo.viadeo:
                    returnValue = "";
                    break;
                case SocialNetworkNameSdo.linkedin:
                    returnValue = "";
                    break;
                case SocialNetworkNameSdo.yammer:
                    returnValue = "";
                    break;
                case SocialNetworkNameSdo.curata:
                    // The accountId is expected to hold a host name here, since only the scheme is
                    // prepended.
                    returnValue = "https://" + accountId;
                    break;
                case SocialNetworkNameSdo.tiktok:
                    returnValue = "https://www.tiktok.com/" + accountId;
                    break;
                default:
                    break;

            }
            return returnValue;
        }
        /// <summary>
        /// For example, linkedin and facebookworkplace return true, while rss and eltaria return
        /// false.
        /// </summary>
        public static bool IsNetworkTypeAnISocialNetwork(this SocialNetworkNameSdo sn)
        {
            // True for every network not listed in NonIEltariaNetworks, including values outside
            // the enum's named members.
            return !NonIEltariaNetworks.Contains(sn);
        }

        public static bool IsSocialNetworkShareLinkWithCode(this SocialNetworkNameSdo sn, DeviceName origin)
        {
            // Facebook share links always carry a code. The networks below carry one only when the
            // origin is an app.
            if (sn == SocialNetworkNameSdo.facebook)
            {
                return true;
            }

            // Reached only after the facebook test fails. For a non-app origin, every network
            // other than facebook returns false.
            if (origin.IsApp())
            {
                switch (sn)
                {
                    case SocialNetworkNameSdo.wechat:
                    case SocialNetworkNameSdo.facebookworkplace:
                    case SocialNetworkNameSdo.xing:
                    case SocialNetworkNameSdo.twitter:
                        return true;
                }
            }

            return false;
        }

        public static bool IsSocialNetworkShareLink(this SocialNetworkNameSdo sn, DeviceName origin)
        {
            // Mobile origins add instagram and nativemobile to the desktop set below.
            if (origin.IsMobile())
            {
                return sn == SocialNetworkNameSdo.wechat ||
                    sn == SocialNetworkNameSdo.instagram ||
                    sn == SocialNetworkNameSdo.facebookworkplace ||
                    sn == SocialNetworkNameSdo.nativemobile ||
                    sn == SocialNetworkNameSdo.facebook ||
                    sn == SocialNetworkNameSdo.xing ||
                    sn == SocialNetworkNameSdo.twitter;
            }
            // For non-mobile origins, the same five networks that IsClientShare accepts.
            switch (sn)
            {
                case SocialNetworkNameSdo.wechat:
                case SocialNetworkNameSdo.facebookworkplace:
                case SocialNetworkNameSdo.facebook:
                case SocialNetworkNameSdo.xing:
                case SocialNetworkNameSdo.twitter:
                    return true;
                default:
                    return false;

            }
        }

        public static bool CanReactOnNetwork(this SocialNetworkNameSdo sn)
        {
            var reactionTypes = sn.GetReactionTypes();
            // A null result, meaning no reactions are defined, and an empty list both count as not
            // reactable.
            return reactionTypes != null && reactionTypes.Any();
        }

        /// <summary>
        /// Enum.GetValues lists members by underlying value, and OrderBy is a stable sort, so
        /// members with equal GetOrder values keep that order.
        /// </summary>
        public static List<string> GetReactionTypes(this SocialNetworkNameSdo sn)
        {
            if (sn == SocialNetworkNameSdo.linkedin)
            {
                // Reactions come out in GetOrder() order, not in enum declaration order. Each
                // reaction is returned as its enum member name.
                return Enum.GetValues(typeof(LinkedInReactionTypeSdo))
                            .Cast<LinkedInReactionTypeSdo>()
                            .OrderBy(d => d.GetOrder())
                            .Select(d => d.ToString())
                            .ToList();
            }

            // Returns null rather than an empty list for networks without reactions, so callers
            // must check for null, as CanReactOnNetwork does.
            return null;
        }

        public static bool CanHaveHighlightedAction(this SocialNetworkNameSdo buttonNetwork, SocialNetworkNameSdo tileNetwork)
        {
            // The action is highlighted only when the button's network matches the tile's network.
            return tileNetwork == buttonNetwork;
        }

        public static MediaSize GetUserPublishingImageMediaSize(this SocialNetworkNameSdo sn)
        {
            // Every network uses the same image size.
            return MediaSize.MediumCenterCrop;
        }

        /// <summary>
        /// instagram and nativemobile, the two networks that the mobile branch of
        /// IsSocialNetworkShareLink adds to the desktop set.
        /// </summary>
        public static bool IsShareOnlyPossibleForMobile(this SocialNetworkNameSdo sn)
        {
            return sn == SocialNetworkNameSdo.instagram || sn == SocialNetworkNameSdo.nativemobile;
        }


        public static bool AreMentionsEnabled(this SocialNetworkNameSdo sn)
        {
            return new[] {
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.linkedin,
            }.Contains(sn);
        }
        /// <summary>
        /// Of the networks with mentions enabled, only linkedin needs them sent separately through
        /// its API.
        /// </summary>
        public static bool MentionsHasToBeSentWithApi(this SocialNetworkNameSdo sn)
        {
            return new[] {
                SocialNetworkNameSdo.linkedin
            }.Contains(sn);
        }


        /// <summary>
        /// The same four networks that have explicit cases in GetMaxMediasPerPost, which gives
        /// their limits: linkedin 9, facebook 42, twitter 4 and google 1.
        /// </summary>
        public static bool IsIShareMediasNetwork(this SocialNetworkNameSdo sn)
        {
            return sn == SocialNetworkNameSdo.linkedin
                    || sn == SocialNetworkNameSdo.facebook
                    || sn == SocialNetworkNameSdo.twitter
                    || sn == SocialNetworkNameSdo.google;
        }

        public static bool IsIShareNativeDocumentNetwork(this SocialNetworkNameSdo sn)
        {
            return sn == SocialNetworkNameSdo.linkedin;
        }

        /// <summary>
        /// A one-entry list, new on each call. twitter is also the only network that
        /// IsCompanyPageUserAccount accepts.
        /// </summary>
        public static List<SocialNetworkNameSdo> GetManagedAccounts()
        {
            return new List<SocialNetworkNameSdo> {
                SocialNetworkNameSdo.twitter,
            };
        }

        /// <summary>
        /// Returns linkedin then twitter, matching the first two positions in WallButtonOrder.
        /// </summary>
        public static List<SocialNetworkNameSdo> NetworkOrderMyAccounts()
        {
            return new List<SocialNetworkNameSdo>
            {
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.twitter
            };
        }

        public static int WallButtonOrder(this SocialNetworkNameSdo snn)
        {
            var wallButtonNetworks = new List<SocialNetworkNameSdo>
            {
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.facebook,
                SocialNetworkNameSdo.instagram,
                SocialNetworkNameSdo.google,
                SocialNetworkNameSdo.xing,
                SocialNetworkNameSdo.vkontakte,
                SocialNetworkNameSdo.wechat,
                SocialNetworkNameSdo.nativemobile,
                SocialNetworkNameSdo.mail,
                SocialNetworkNameSdo.teams,
                SocialNetworkNameSdo.yammer,
                SocialNetworkNameSdo.facebookworkplace,
                SocialNetworkNameSdo.eltaria,
                SocialNetworkNameSdo.cms
            };
            // The index in this list is the sort key. For example, linkedin gives 0, twitter gives
            // 1 and cms gives 14.
            var order = wallButtonNetworks.FindIndex(s => s == snn);
            if (order == -1)
            {
                // Unlisted networks sort after every listed button. 10000 only has to exceed the
                // list's highest index, which is 14.
                return 10000;
            }
            // FindIndex returns the first match, and the list has no duplicates, so each listed
            // network has exactly one fixed position.
            return order;
        }

        /// <summary>
        /// Folder name shared by every picture path builder in this class.
        /// </summary>
        private static string _networkFolder = "socialNetwork";
           
        /// <summary>
        /// Public and mutable: writing to an element changes IsNetworkTypeAnISocialNetwork for
        /// every caller.
        /// </summary>
        public static SocialNetworkNameSdo[] NonIEltariaNetworks = {
            SocialNetworkNameSdo.none,
            SocialNetworkNameSdo.adfs,
            SocialNetworkNameSdo.renlaromediacenter,
            SocialNetworkNameSdo.livetimeline,
            SocialNetworkNameSdo.office365,
            SocialNetworkNameSdo.openidconnect,
            SocialNetworkNameSdo.pinterest,
            SocialNetworkNameSdo.rss,
            SocialNetworkNameSdo.podcast,
            SocialNetworkNameSdo.salesforce,
            SocialNetworkNameSdo.saml,
            SocialNetworkNameSdo.scoopit,
            SocialNetworkNameSdo.sharepoint,
            SocialNetworkNameSdo.slideshare,
            SocialNetworkNameSdo.eltaria,
            SocialNetworkNameSdo.yammer,
            SocialNetworkNameSdo.feedly,
            SocialNetworkNameSdo.engiesso,
            SocialNetworkNameSdo.googlesso,
            SocialNetworkNameSdo.teams,
            SocialNetworkNameSdo.slack,
            SocialNetworkNameSdo.mail
        };

        /// <summary>
        /// Public and mutable array read by IsSharePossible and IsShareScheduledPossible. Writing
        /// to it changes both.
        /// </summary>
        public static SocialNetworkNameSdo[] IsSharePossibleList = new[] {
                SocialNetworkNameSdo.facebook,
                SocialNetworkNameSdo.twitter,
                SocialNetworkNameSdo.linkedin,
                SocialNetworkNameSdo.vkontakte,
                SocialNetworkNameSdo.yammer,
                SocialNetworkNameSdo.xing,
                SocialNetworkNameSdo.wechat,
                SocialNetworkNameSdo.google,
                SocialNetworkNameSdo.instagram,
                SocialNetworkNameSdo.facebookworkplace,
                SocialNetworkNameSdo.mail,
                SocialNetworkNameSdo.cms,
                SocialNetworkNameSdo.teams
        };

        /// <summary>
        /// Public and mutable array read by IsInternalNetwork.
        /// </summary>
        public static SocialNetworkNameSdo[] InternalNetworkList = new[] {
            SocialNetworkNameSdo.eltaria,
            SocialNetworkNameSdo.yammer,
            SocialNetworkNameSdo.teams,
            SocialNetworkNameSdo.facebookworkplace
        };
    }
}
