/*
 * Maps each embed media provider enum value to capability flags, display and statistics strings, a
 * player provider, an account setting key and a sort rank. Every method is a lookup on the value
 * it is given, with no shared state, so the methods can be called in any order.
 * HasMediaContainersForAdminForm builds on HasMediaContainers. ToEmbedMediaPlayerProviderSdo
 * depends on member names that match across the two enums. Values that a switch does not list fall
 * to its default case: the enum name for the string methods, false for the container check, and an
 * exception for the account key.
 */
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.Media.Embed;
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;


namespace Eltaria.DataObject.Media
{
    public static class EmbedMediaProviderSdoExtensions
    {
        /// <summary>
        /// The three bandwidth checks below pick the same two providers, AzureVideo and Eltaria,
        /// but each one is a separate rule.
        /// </summary>
        public static bool AvoidPublicSharingBandwithCost(this EmbedMediaProviderSdo provider)
        {
            return provider == EmbedMediaProviderSdo.AzureVideo || provider == EmbedMediaProviderSdo.Eltaria;
        }

        public static bool AvoidTwitterSharingBandwithCost(this EmbedMediaProviderSdo provider)
        {
            return provider == EmbedMediaProviderSdo.AzureVideo || provider == EmbedMediaProviderSdo.Eltaria;
        }

        public static bool NativeShareBinaryBestQualityCostBandwidth(this EmbedMediaProviderSdo provider)
        {
            return provider == EmbedMediaProviderSdo.AzureVideo || provider == EmbedMediaProviderSdo.Eltaria;
        }

        /// <summary>
        /// Vimeo, the default, counts as live-capable, so a post without an embed provider passes
        /// this check.
        /// </summary>
        public static bool CanBeLiveProvider(this EmbedMediaProviderSdo provider)
        {
            return provider == EmbedMediaProviderSdo.Eltaria || provider == EmbedMediaProviderSdo.Vimeo || provider == EmbedMediaProviderSdo.AzureVideo;
        }
        /// <summary>
        /// AzureVideo and Eltaria, the two providers that the bandwidth checks flag, return false
        /// here.
        /// </summary>
        public static bool IsVideoPlayerShareSupported(this EmbedMediaProviderSdo provider)
        {
            // Vimeo also passes here, together with Youtube and Brightcove.
            return provider == EmbedMediaProviderSdo.Youtube || provider == EmbedMediaProviderSdo.Vimeo || provider == EmbedMediaProviderSdo.Brightcove;
        }
        public static bool IsAudioPlayerShareSupported(this EmbedMediaProviderSdo provider)
        {
            // Every provider returns false, including any enum member added later.
            return false;
        }

        public static bool ThumbnailUrlIsNotPermanent(this EmbedMediaProviderSdo provider)
        {
            // Only AzureVideo returns true. No other provider is marked as having a thumbnail URL
            // that may change.
            return provider == EmbedMediaProviderSdo.AzureVideo;
        }

        public static string GetDisplayName(this EmbedMediaProviderSdo provider)
        {
            // Vimeo has no case here, so it falls to the default and shows its member name,
            // "Vimeo".
            switch (provider)
            {
                case EmbedMediaProviderSdo.VideoIndexer:
                    return "Video Indexer";
                case EmbedMediaProviderSdo.AzureVideo:
                    return "Eltaria Enterprise Video";
                case EmbedMediaProviderSdo.Youtube:
                    return "YouTube";
                case EmbedMediaProviderSdo.Eltaria:
                    return "Eltaria Video";
                case EmbedMediaProviderSdo.Brightcove:
                    return "Brightcove";
                default:
                    // An undefined numeric value would show as its number rather than as a name.
                    return provider.ToString();
            }

        }

        public static string ToStringForAssetStats(this EmbedMediaProviderSdo provider)
        {
            // Each case returns a literal, so these statistics strings stay fixed if an enum
            // member is renamed. Youtube gives "YouTube", which differs from its member name.
            switch (provider)
            {
                case EmbedMediaProviderSdo.VideoIndexer:
                    return "VideoIndexer";
                case EmbedMediaProviderSdo.AzureVideo:
                    return "AzureVideo";
                case EmbedMediaProviderSdo.Youtube:
                    return "YouTube";
                case EmbedMediaProviderSdo.Vimeo:
                    return "Vimeo";
                case EmbedMediaProviderSdo.Eltaria:
                    return "Eltaria";
                case EmbedMediaProviderSdo.Brightcove:
                    return "Brightcove";
                default:
                    return provider.ToString();
            }
        }

        public static bool HasInsights(this EmbedMediaProviderSdo provider)
        {
            // Only VideoIndexer reports insights.
            return provider == EmbedMediaProviderSdo.VideoIndexer;
        }

        public static bool AdminCanEditConfig(this EmbedMediaProviderSdo provider)
        {
            // This is a negative check, so any value other than Eltaria and AzureVideo returns
            // true, including an unlisted one.
            return provider != EmbedMediaProviderSdo.Eltaria && provider != EmbedMediaProviderSdo.AzureVideo;
        }

        /// <summary>
        /// Eltaria has media containers but never shows them on the admin form.
        /// </summary>
        public static bool HasMediaContainersForAdminForm(this EmbedMediaProviderSdo provider)
        {

            if (provider == EmbedMediaProviderSdo.Eltaria)
            {
                return false;
            }
            // Every other provider defers to HasMediaContainers, so VideoIndexer and AzureVideo
            // return false here as well.
            return provider.HasMediaContainers();
        }

        public static bool HasMediaContainers(this EmbedMediaProviderSdo provider)
        {
            switch (provider)
            {
                case EmbedMediaProviderSdo.Eltaria:
                    return true;
                case EmbedMediaProviderSdo.Vimeo:
                    return true;
                case EmbedMediaProviderSdo.Youtube:
                    return true;
                case EmbedMediaProviderSdo.VideoIndexer:
                    return false;
                case EmbedMediaProviderSdo.AzureVideo:
                    return false;
                case EmbedMediaProviderSdo.Brightcove:
                    return true;
                default:
                    // Any unlisted value is treated as having no containers.
                    return false;
            }
        }

        public static bool CanBePublicProvider(this EmbedMediaProviderSdo provider, bool isAzureVideoCanBeUsedForPublicPosts)
        {
            // Vimeo, Youtube and Brightcove may be public whatever the flag says.
            if (provider == EmbedMediaProviderSdo.Vimeo || provider == EmbedMediaProviderSdo.Youtube || provider == EmbedMediaProviderSdo.Brightcove)
            {
                return true;
            }
            // The single & evaluates both operands but gives the same result as &&. AzureVideo is
            // public only when the flag is true, and Eltaria and VideoIndexer are never public.
            if (provider == EmbedMediaProviderSdo.AzureVideo & isAzureVideoCanBeUsedForPublicPosts)
            {
                return true;
            }
            return false;
        }

        public static bool CanBePrivateProvider(this EmbedMediaProviderSdo provider)
        {
            // Every provider, listed or not, may be used for private posts.
            return true;
        }

        public static bool HasProcessCallbackUrl(this EmbedMediaProviderSdo provider)
        {
            // VideoIndexer and AzureVideo are the providers that report processing through a
            // callback URL.
            return provider == EmbedMediaProviderSdo.VideoIndexer || provider == EmbedMediaProviderSdo.AzureVideo;
        }

        public static bool DoMaybeProcessedInCaseOfLostCallback(this EmbedMediaProviderSdo provider)
        {
            // Only Brightcove returns true, and it is not one of the providers that
            // HasProcessCallbackUrl flags.
            return provider == EmbedMediaProviderSdo.Brightcove;
        }

        /// <summary>
        /// Eltaria plays in the Vimeo player. Other providers are matched by enum name, so
        /// renaming a member in either enum changes the result.
        /// </summary>
        public static EmbedMediaPlayerProviderSdo? ToEmbedMediaPlayerProviderSdo(this EmbedMediaProviderSdo provider)
        {
            if (provider == EmbedMediaProviderSdo.Eltaria)
            {
                return EmbedMediaPlayerProviderSdo.Vimeo;
            }
            // The lookup goes by name, so for example Youtube maps only if the player enum has a
            // member with the same name.
            var providerString = provider.ToString();
            // The return type is nullable, so a caller must handle the case where no player value
            // is produced.
            return providerString.ToEnumSafe<EmbedMediaPlayerProviderSdo>(true);
        }

        /// <summary>
        /// Key of the account setting. Eltaria, Vimeo and Youtube share "userId". An unlisted
        /// value throws NotImplementedException.
        /// </summary>
        public static string GetAccountIdSettingKey(this EmbedMediaProviderSdo provider)
        {
            switch (provider)
            {
                case EmbedMediaProviderSdo.Eltaria:
                    return "userId";
                case EmbedMediaProviderSdo.Vimeo:
                    return "userId";
                case EmbedMediaProviderSdo.VideoIndexer:
                    return "accountId";
                case EmbedMediaProviderSdo.AzureVideo:
                    return "configNamespace";
                case EmbedMediaProviderSdo.Youtube:
                    return "userId";
                case EmbedMediaProviderSdo.Brightcove:
                    // Brightcove's key comes from the BrightcoveConfig constant instead of a
                    // literal, unlike the other cases.
                    return BrightcoveConfig.CLIENT_ID;
                default:
                    // This makes the method unusable for a newly added provider until a case is
                    // written for it.
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Rank is the provider's index in the list, so a lower rank comes first. For news,
        /// AzureVideo is 0 and Vimeo is 2. A provider not in the list gives -1. Any
        /// other post type ranks every provider 1, so they all tie.
        /// </summary>
        public static int GetOrderByPostSocType(this EmbedMediaProviderSdo provider, PostSocTypeSdo postSocType)
        {
            switch (postSocType)
            {
                case PostSocTypeSdo.usc:
                case PostSocTypeSdo.content:
                    // A new list is built on each call. Usc and content share this order, so Vimeo
                    // ranks 0, Eltaria 4 and Brightcove 5.
                    return new List<EmbedMediaProviderSdo> { EmbedMediaProviderSdo.Vimeo, EmbedMediaProviderSdo.Youtube, EmbedMediaProviderSdo.AzureVideo, EmbedMediaProviderSdo.VideoIndexer, EmbedMediaProviderSdo.Eltaria,EmbedMediaProviderSdo.Brightcove }.IndexOf(provider);
                case PostSocTypeSdo.news:
                    // For news the first two entries change places with the last two: AzureVideo
                    // 0, VideoIndexer 1, Vimeo 2, Youtube 3.
                    return new List<EmbedMediaProviderSdo>{ EmbedMediaProviderSdo.AzureVideo, EmbedMediaProviderSdo.VideoIndexer, EmbedMediaProviderSdo.Vimeo, EmbedMediaProviderSdo.Youtube, EmbedMediaProviderSdo.Eltaria, EmbedMediaProviderSdo.Brightcove }.IndexOf(provider);
                default:
                    // A value of 1 can also be the rank of the second provider in the lists above,
                    // so results from different post types should not be mixed.
                    return 1;
            }
        }
    }
}
