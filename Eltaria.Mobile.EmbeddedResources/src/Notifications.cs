using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Globalization;
using System.Text;

namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Provides access to the localized strings for the notifications
    /// </summary>
    public static class Notifications
    {
        /// <summary>
        /// The key is looked up in CultureInfo.CurrentUICulture on every call, so a language change
        /// applies at the next read and nothing is cached here. The "Strings." prefix is required:
        /// an unqualified "Notifications" would resolve to this class, which has no
        /// ResourceManager. ResourceManager.GetString returns null when the key exists in no
        /// culture, including the neutral one.
        /// </summary>
        private static string GetString(string value) => Strings.Notifications.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);

        /// <summary>
        /// Every key comes from nameof, so renaming a property renames the resource key it reads.
        /// The .resx entry must be renamed with it, or the property returns null.
        /// </summary>
        public static string DroidNotifViewIn => GetString(nameof(DroidNotifViewIn));

        public static string TxtNoNotificationsLabel => GetString(nameof(TxtNoNotificationsLabel));

        public static string TxtDetailOkButton => GetString(nameof(TxtDetailOkButton));

        public static string TxtReadButtonLabel => GetString(nameof(TxtReadButtonLabel));

        /// <summary>
        /// This text and TxtNotSupportedClickActionLabel below are separate keys, so each must
        /// exist in every language file.
        /// </summary>
        public static string TxtNotSupportedClickActionUpdateLabel => GetString(nameof(TxtNotSupportedClickActionUpdateLabel));

        public static string TxtNotSupportedUpdateButtonLabel => GetString(nameof(TxtNotSupportedUpdateButtonLabel));

        public static string TxtNotSupportedCancelButtonLabel => GetString(nameof(TxtNotSupportedCancelButtonLabel));

        public static string TxtNotSupportedClickActionLabel => GetString(nameof(TxtNotSupportedClickActionLabel));

        public static string TxtMarkAllAsReadLabel => GetString(nameof(TxtMarkAllAsReadLabel));

        public static string TxtPostOfNotificationUnavailableLabel => GetString(nameof(TxtPostOfNotificationUnavailableLabel));
    }
}
