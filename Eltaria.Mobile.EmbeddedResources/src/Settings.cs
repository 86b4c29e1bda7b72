/*
 * Exposes the settings-screen labels, from switches and cache buttons to quiet hours, quiet days,
 * do-not-disturb and secret-chat confirmation, as static properties backed by the Strings.Settings
 * resource table. Each getter passes its own name, captured with nameof at compile time, to
 * GetString, which resolves it against CultureInfo.CurrentUICulture at the moment of the call.
 * Nothing is stored, so a screen that needs new text after a language switch has to read the
 * property again. Renaming a property changes the key it looks up, so the matching resource entry
 * has to change in step.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Globalization;
using System.Text;

namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Provides access to the localized strings for the settings screen
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// The Strings. prefix is needed here too: unqualified, Settings would mean this static
        /// class, which has no ResourceManager member, so the expression would not compile.
        /// </summary>
        private static string GetString(string value) => Strings.Settings.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);

        public static string TxtTitleLabel => GetString(nameof(TxtTitleLabel));

        public static string TxtNotificationsSwitchLabel => GetString(nameof(TxtNotificationsSwitchLabel));

        public static string TxtVibrationSwitchLabel => GetString(nameof(TxtVibrationSwitchLabel));

        public static string TxtDarkModeSwitchLabel => GetString(nameof(TxtDarkModeSwitchLabel));

        public static string TxtNotificationsOnLabel => GetString(nameof(TxtNotificationsOnLabel));

        public static string TxtNotificationsOffLabel => GetString(nameof(TxtNotificationsOffLabel));

        public static string TxtVibrationOnLabel => GetString(nameof(TxtVibrationOnLabel));

        /// <summary>
        /// The key is the property name exactly as spelled, so the resource entry must use the same
        /// spelling for this lookup to find it.
        /// </summary>
        public static string TxtVivrationOffLabel => GetString(nameof(TxtVivrationOffLabel));

        public static string TxtDiagnosticButtonLabel => GetString(nameof(TxtDiagnosticButtonLabel));

        public static string TxtClearCacheButtonLabel => GetString(nameof(TxtClearCacheButtonLabel));

        public static string TxtAdvancedSettingsLabel => GetString(nameof(TxtAdvancedSettingsLabel));

        public static string TxtGeneralSettingsLabel => GetString(nameof(TxtGeneralSettingsLabel));

        public static string TxtScreenshotSwitchLabel => GetString(nameof(TxtScreenshotSwitchLabel));

        public static string TxtNeedRestartLabel => GetString(nameof(TxtNeedRestartLabel));

        public static string TxtPrivacySettingsLabel => GetString(nameof(TxtPrivacySettingsLabel));

        /// <summary>
        /// Quiet hours and quiet days each have a heading and an explanation, and quiet hours also
        /// have start and end labels; every one of these is a separate key.
        /// </summary>
        public static string TxtDailyQuietHoursLabel => GetString(nameof(TxtDailyQuietHoursLabel));

        public static string TxtDailyQuietHoursStartLabel => GetString(nameof(TxtDailyQuietHoursStartLabel));

        public static string TxtDailyQuietHoursEndLabel => GetString(nameof(TxtDailyQuietHoursEndLabel));

        public static string TxtQuietDaysLabel => GetString(nameof(TxtQuietDaysLabel));

        public static string TxtQuietDaysOffLabel => GetString(nameof(TxtQuietDaysOffLabel));

        public static string TxtQuietHoursExplanationLabel => GetString(nameof(TxtQuietHoursExplanationLabel));

        public static string TxtQuietDaysExplanationLabel => GetString(nameof(TxtQuietDaysExplanationLabel));

        public static string TxtQuietHoursManagedByCompanyLabel => GetString(nameof(TxtQuietHoursManagedByCompanyLabel));

        public static string TxtQuietHoursSaveError => GetString(nameof(TxtQuietHoursSaveError));

        public static string TxtQuietHoursSaveSuccess => GetString(nameof(TxtQuietHoursSaveSuccess));

        public static string TxtEnableQuietHoursLabel => GetString(nameof(TxtEnableQuietHoursLabel));

        /// <summary>
        /// Clearing the secret chat uses four keys: the button, the popup text, and the popup's yes
        /// and no answers.
        /// </summary>
        public static string TxtClearSecretChatButtonLabel => GetString(nameof(TxtClearSecretChatButtonLabel));

        public static string TxtClearSecretChatPopupLabel => GetString(nameof(TxtClearSecretChatPopupLabel));

        public static string TxtClearSecretChatButtonYesLabel => GetString(nameof(TxtClearSecretChatButtonYesLabel));

        public static string TxtClearSecretChatButtonNoLabel => GetString(nameof(TxtClearSecretChatButtonNoLabel));

        public static string TxtActivateDnd => GetString(nameof(TxtActivateDnd));

        public static string TxtDuringDnd => GetString(nameof(TxtDuringDnd));

        public static string TxtUntilDnd => GetString(nameof(TxtUntilDnd));

        /// <summary>
        /// TxtActivated and TxtDeactivated are generic state words, separate from the on and off
        /// pairs for notifications and vibration above.
        /// </summary>
        public static string TxtActivated => GetString(nameof(TxtActivated));

        public static string TxtDeactivated => GetString(nameof(TxtDeactivated));

        public static string TxtDoNotDisturb => GetString(nameof(TxtDoNotDisturb));

        public static string TxtQuietness => GetString(nameof(TxtQuietness));

        public static string TxtIsMobileWallV2Enabled => GetString(nameof(TxtIsMobileWallV2Enabled));

        public static string TxtPoliciess => GetString(nameof(TxtPoliciess));

        public static string TxtMobileReadPostWallEnabled => GetString(nameof(TxtMobileReadPostWallEnabled));

    }
}
