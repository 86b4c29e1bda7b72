/*
 * Exposes a set of localized strings as static read-only properties. Each getter passes its own
 * name to GetString, which returns the text stored under that key in the Strings.ShareControl
 * resources for the current UI culture. Nothing is cached, so every read does a fresh lookup and
 * reflects the culture in effect at that moment.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Globalization;
using System.Resources;

namespace Eltaria.Mobile.EmbeddedResources
{
    public static class ShareControl
    {
        /// <summary>
        /// The full Strings. prefix is required because, inside this namespace, a bare ShareControl
        /// would resolve to this class rather than the generated resource class. The
        /// ResourceManager falls back through parent cultures, for example fr-CA, then fr, then the
        /// neutral resources, and returns null when none of them has the key. The ! only silences
        /// the nullable warning, so a missing entry still reaches the caller as null.
        /// </summary>
        static string GetString(string value)
        {
            return Strings.ShareControl.ResourceManager.GetString(value, CultureInfo.CurrentUICulture)!;
        }

        /// <summary>
        /// Each key comes from nameof, so renaming a property also renames the resource it reads,
        /// and the .resx entry must be renamed to match.
        /// </summary>
        public static string TxtComment { get { return GetString(nameof(TxtComment)); } }

        public static string TxtLike { get { return GetString(nameof(TxtLike)); } }

        public static string TxtReact { get { return GetString(nameof(TxtReact)); } }

        public static string TxtShare { get { return GetString(nameof(TxtShare)); } }

        public static string TxtRepost { get { return GetString(nameof(TxtRepost)); } }

        /// <summary>
        /// The singular and plural variants are separate keys, and this class does no count-based
        /// selection between them.
        /// </summary>
        public static string TxtCommentNumber { get { return GetString(nameof(TxtCommentNumber)); } }

        public static string TxtCommentNumberPlural { get { return GetString(nameof(TxtCommentNumberPlural)); } }

        public static string TxtLikeNumber { get { return GetString(nameof(TxtLikeNumber)); } }

        public static string TxtLikeNumberPlural { get { return GetString(nameof(TxtLikeNumberPlural)); } }

        public static string TxtNativeShareLabel { get { return GetString(nameof(TxtNativeShareLabel)); } }

        public static string TxtCancel { get { return GetString(nameof(TxtCancel)); } }

        public static string TxtCmsNetworkName { get { return GetString(nameof(TxtCmsNetworkName)); } }

        public static string TxtNativeMobileNetworkName { get { return GetString(nameof(TxtNativeMobileNetworkName)); } }

        public static string TxtAssociateAccountLabel { get { return GetString(nameof(TxtAssociateAccountLabel)); } }

        public static string TxtShareEmail { get { return GetString(nameof(TxtShareEmail)); } }

        public static string TxtNetworkNameScheduled { get { return GetString(nameof(TxtNetworkNameScheduled)); } }

        public static string TxtNetworkReact { get { return GetString(nameof(TxtNetworkReact)); } }

        public static string TxtCopyInternalLinkNetworkName { get { return GetString(nameof(TxtCopyInternalLinkNetworkName)); } }

        public static string TxtCopyInternalLinkDone { get { return GetString(nameof(TxtCopyInternalLinkDone)); } }

        public static string TxtShareHighlightedNetworkLabel { get { return GetString(nameof(TxtShareHighlightedNetworkLabel)); } }

        public static string TxtShareOtherNetworkLabel { get { return GetString(nameof(TxtShareOtherNetworkLabel)); } }

        public static string TxtShareOnNetworksLabel { get { return GetString(nameof(TxtShareOnNetworksLabel)); } }

        public static string TxtShareInternalNetworkLabel { get { return GetString(nameof(TxtShareInternalNetworkLabel)); } }
    }
}
