namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Settings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Settings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Settings", typeof(Settings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string TxtActivated {
            get {
                return ResourceManager.GetString("TxtActivated", resourceCulture);
            }
        }
        
        public static string TxtActivateDnd {
            get {
                return ResourceManager.GetString("TxtActivateDnd", resourceCulture);
            }
        }
        
        public static string TxtAdvancedSettingsLabel {
            get {
                return ResourceManager.GetString("TxtAdvancedSettingsLabel", resourceCulture);
            }
        }
        
        public static string TxtClearCacheButtonLabel {
            get {
                return ResourceManager.GetString("TxtClearCacheButtonLabel", resourceCulture);
            }
        }
        
        public static string TxtClearSecretChatButtonLabel {
            get {
                return ResourceManager.GetString("TxtClearSecretChatButtonLabel", resourceCulture);
            }
        }
        
        public static string TxtClearSecretChatButtonNoLabel {
            get {
                return ResourceManager.GetString("TxtClearSecretChatButtonNoLabel", resourceCulture);
            }
        }
        
        public static string TxtClearSecretChatButtonYesLabel {
            get {
                return ResourceManager.GetString("TxtClearSecretChatButtonYesLabel", resourceCulture);
            }
        }
        
        public static string TxtClearSecretChatPopupLabel {
            get {
                return ResourceManager.GetString("TxtClearSecretChatPopupLabel", resourceCulture);
            }
        }
        
        public static string TxtComingSoonLabel {
            get {
                return ResourceManager.GetString("TxtComingSoonLabel", resourceCulture);
            }
        }
        
        public static string TxtDailyQuietHoursEndLabel {
            get {
                return ResourceManager.GetString("TxtDailyQuietHoursEndLabel", resourceCulture);
            }
        }
        
        public static string TxtDailyQuietHoursLabel {
            get {
                return ResourceManager.GetString("TxtDailyQuietHoursLabel", resourceCulture);
            }
        }
        
        public static string TxtDailyQuietHoursStartLabel {
            get {
                return ResourceManager.GetString("TxtDailyQuietHoursStartLabel", resourceCulture);
            }
        }
        
        public static string TxtDarkModeSwitchLabel {
            get {
                return ResourceManager.GetString("TxtDarkModeSwitchLabel", resourceCulture);
            }
        }
        
        public static string TxtDeactivated {
            get {
                return ResourceManager.GetString("TxtDeactivated", resourceCulture);
            }
        }
        
        public static string TxtDiagnosticButtonLabel {
            get {
                return ResourceManager.GetString("TxtDiagnosticButtonLabel", resourceCulture);
            }
        }
        
        public static string TxtDoNotDisturb {
            get {
                return ResourceManager.GetString("TxtDoNotDisturb", resourceCulture);
            }
        }
        
        public static string TxtDuringDnd {
            get {
                return ResourceManager.GetString("TxtDuringDnd", resourceCulture);
            }
        }
        
        public static string TxtEnableQuietHoursAndQuietDaysLabel {
            get {
                return ResourceManager.GetString("TxtEnableQuietHoursAndQuietDaysLabel", resourceCulture);
            }
        }
        
        public static string TxtEnableQuietHoursLabel {
            get {
                return ResourceManager.GetString("TxtEnableQuietHoursLabel", resourceCulture);
            }
        }
        
        public static string TxtGeneralSettingsLabel {
            get {
                return ResourceManager.GetString("TxtGeneralSettingsLabel", resourceCulture);
            }
        }
        
        public static string TxtIsMobileWallV2Enabled {
            get {
                return ResourceManager.GetString("TxtIsMobileWallV2Enabled", resourceCulture);
            }
        }
        
        public static string TxtMobileReadPostWallEnabled {
            get {
                return ResourceManager.GetString("TxtMobileReadPostWallEnabled", resourceCulture);
            }
        }
        
        public static string TxtNeedRestartLabel {
            get {
                return ResourceManager.GetString("TxtNeedRestartLabel", resourceCulture);
            }
        }
        
        public static string TxtNotificationsOffLabel {
            get {
                return ResourceManager.GetString("TxtNotificationsOffLabel", resourceCulture);
            }
        }
        
        public static string TxtNotificationsOnLabel {
            get {
                return ResourceManager.GetString("TxtNotificationsOnLabel", resourceCulture);
            }
        }
        
        public static string TxtNotificationsSwitchLabel {
            get {
                return ResourceManager.GetString("TxtNotificationsSwitchLabel", resourceCulture);
            }
        }
        
        public static string TxtNotificationsTitle {
            get {
                return ResourceManager.GetString("TxtNotificationsTitle", resourceCulture);
            }
        }
        
        public static string TxtPoliciess {
            get {
                return ResourceManager.GetString("TxtPoliciess", resourceCulture);
            }
        }
        
        public static string TxtPrivacySettingsLabel {
            get {
                return ResourceManager.GetString("TxtPrivacySettingsLabel", resourceCulture);
            }
        }
        
        public static string TxtQuietDaysExplanationLabel {
            get {
                return ResourceManager.GetString("TxtQuietDaysExplanationLabel", resourceCulture);
            }
        }
        
        public static string TxtQuietDaysLabel {
            get {
                return ResourceManager.GetString("TxtQuietDaysLabel", resourceCulture);
            }
        }
        
        public static string TxtQuietDaysOffLabel {
            get {
                return ResourceManager.GetString("TxtQuietDaysOffLabel", resourceCulture);
            }
        }
        
        public static string TxtQuietHoursExplanationLabel {
            get {
                return ResourceManager.GetString("TxtQuietHoursExplanationLabel", resourceCulture);
            }
        }
        
        public static string TxtQuietHoursLabel {
            get {
                return ResourceManager.GetString("TxtQuietHoursLabel", resourceCulture);
            }
        }
        
        public static string TxtQuietHoursManagedByCompanyLabel {
            get {
                return ResourceManager.GetString("TxtQuietHoursManagedByCompanyLabel", resourceCulture);
            }
        }
        
        public static string TxtQuietHoursOffLabel {
            get {
                return ResourceManager.GetString("TxtQuietHoursOffLabel", resourceCulture);
            }
        }
        
        public static string TxtQuietHoursOnLabel {
            get {
                return ResourceManager.GetString("TxtQuietHoursOnLabel", resourceCulture);
            }
        }
        
        public static string TxtQuietHoursSaveError {
            get {
                return ResourceManager.GetString("TxtQuietHoursSaveError", resourceCulture);
            }
        }
        
        public static string TxtQuietHoursSaveSuccess {
            get {
                return ResourceManager.GetString("TxtQuietHoursSaveSuccess", resourceCulture);
            }
        }
        
        public static string TxtQuietness {
            get {
                return ResourceManager.GetString("TxtQuietness", resourceCulture);
            }
        }
        
        public static string TxtScreenshotSwitchLabel {
            get {
                return ResourceManager.GetString("TxtScreenshotSwitchLabel", resourceCulture);
            }
        }
        
        public static string TxtTitleLabel {
            get {
                return ResourceManager.GetString("TxtTitleLabel", resourceCulture);
            }
        }
        
        public static string TxtUntilDnd {
            get {
                return ResourceManager.GetString("TxtUntilDnd", resourceCulture);
            }
        }
        
        public static string TxtVibrationOnLabel {
            get {
                return ResourceManager.GetString("TxtVibrationOnLabel", resourceCulture);
            }
        }
        
        public static string TxtVibrationSwitchLabel {
            get {
                return ResourceManager.GetString("TxtVibrationSwitchLabel", resourceCulture);
            }
        }
        
        public static string TxtVivrationOffLabel {
            get {
                return ResourceManager.GetString("TxtVivrationOffLabel", resourceCulture);
            }
        }
    }
}
