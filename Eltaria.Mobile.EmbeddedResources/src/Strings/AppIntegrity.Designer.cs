namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AppIntegrity {
        
        /// <summary>
        /// Filled lazily by the ResourceManager getter and kept for the life of the process. Every
        /// property in this class reads through it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, which makes each lookup use the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Never invoked, because all members are static; the attribute only silences the rule
        /// about uncalled private code.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppIntegrity() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Not synchronized. A race can create two managers, and the field keeps whichever
                // is assigned last; both point at the same resource.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // No culture suffix: this is the neutral resource set. ResourceManager falls
                    // back to it when no satellite matches the requested culture.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.AppIntegrity", typeof(AppIntegrity).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // Returns null until a caller assigns a culture.
            get {
                return resourceCulture;
            }
            set {
                // Shared by every thread, since the field is static. It does not change the
                // Culture of AppIntegrity_de, _es, _fr or _it, which keep their own fields.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continue.
        /// </summary>
        public static string BtnContinueLabel {
            get {
                // The property name and the key string are the same text. A key that differs from
                // the resx entry name, even in case, gives null instead of text.
                return ResourceManager.GetString("BtnContinueLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exit App.
        /// </summary>
        public static string BtnExitLabel {
            get {
                return ResourceManager.GetString("BtnExitLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continue.
        /// </summary>
        public static string BtnForceExitLabel {
            get {
                // A separate resx entry from BtnContinueLabel even though both read "Continue";
                // each can be retranslated alone.
                return ResourceManager.GetString("BtnForceExitLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continue.
        /// </summary>
        public static string BtnNotConnectedContinue {
            get {
                // A third key with the same text, independent of the other two.
                return ResourceManager.GetString("BtnNotConnectedContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lock account.
        /// </summary>
        public static string BtnNotConnectedLock {
            get {
                return ResourceManager.GetString("BtnNotConnectedLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHECK_HARMFUL_FAILED: Unable to check your app integrity.
        /// </summary>
        public static string CodeAndroidCheckHarmfulFailed {
            get {
                // The part before the colon is a fixed code token repeated in every language file;
                // only the message after it changes per language.
                return ResourceManager.GetString("CodeAndroidCheckHarmfulFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HARMFULL_APP: Your app is determined as harmful. Please contact your administrator.
        /// </summary>
        public static string CodeAndroidHarmfulApp {
            get {
                return ResourceManager.GetString("CodeAndroidHarmfulApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INTEGRITY_CHECK_ERROR: Unable to check app integrity.
        /// </summary>
        public static string CodeAndroidIntegrityCheckError {
            get {
                return ResourceManager.GetString("CodeAndroidIntegrityCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INTEGRITY_CHECK_FAILED: Unable to check Google Play Service integrity.
        /// </summary>
        public static string CodeAndroidIntegrityCheckFailed {
            get {
                return ResourceManager.GetString("CodeAndroidIntegrityCheckFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NONCE_NOT_MATCH: Unable to check your app integrity.
        /// </summary>
        public static string CodeAndroidNonceNotMatch {
            get {
                return ResourceManager.GetString("CodeAndroidNonceNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PACKAGE_NOT_MATCH: Unable to check your app integrity.
        /// </summary>
        public static string CodeAndroidPackageNotMatch {
            get {
                return ResourceManager.GetString("CodeAndroidPackageNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ROOTED: Unable to launch your app as device is compromised.
        /// </summary>
        public static string CodeAndroidRooted {
            get {
                return ResourceManager.GetString("CodeAndroidRooted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_FAILED: Unable to check your app integrity.
        /// </summary>
        public static string CodeIosCheckFaied {
            get {
                // Lookups use this exact key spelling, so the property and the resx entry must be
                // renamed together.
                return ResourceManager.GetString("CodeIosCheckFaied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_REVERS_ENGINEERED: Unable to launch your app as device is compromised as reverse engineered risks.
        /// </summary>
        public static string CodeIosCheckReversEngineered {
            get {
                return ResourceManager.GetString("CodeIosCheckReversEngineered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_REVERS_ENGINEERED_FAILED: Unable to check your app integrity.
        /// </summary>
        public static string CodeIosCheckReversEngineeredFailed {
            get {
                return ResourceManager.GetString("CodeIosCheckReversEngineeredFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_DEGUGGER: Unable to launch your app as device is compromised as debbugger risks.
        /// </summary>
        public static string CodeIosDebugger {
            get {
                return ResourceManager.GetString("CodeIosDebugger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_EMULATOR: Unable to launch your app as device is compromised as emulator risks.
        /// </summary>
        public static string CodeIosEmulator {
            get {
                return ResourceManager.GetString("CodeIosEmulator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_JAILBROKEN: Unable to launch your app as device is compromised as jail broken risks.
        /// </summary>
        public static string CodeIosJailbroken {
            get {
                return ResourceManager.GetString("CodeIosJailbroken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Your device does not pass the security check : %1$s..
        /// </summary>
        public static string TxtAlertTitle {
            get {
                // "%1$s" is a positional specifier in printf style, not a .NET "{0}" item.
                // String.Format returns it unchanged. Example: with argument X, the text ends
                // "security check : X.".
                return ResourceManager.GetString("TxtAlertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à We have detected that the version of Android installed on your device is not compatible with the Google application integrity requirement..
        /// </summary>
        public static string TxtAndroidVersionIsNotSupportedByGoogle {
            get {
                return ResourceManager.GetString("TxtAndroidVersionIsNotSupportedByGoogle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Would you like to lock your account now to avoid any hijacking of your information (identifiers, photos, messages, etc.)?.
        /// </summary>
        public static string TxtLock {
            get {
                return ResourceManager.GetString("TxtLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Do not display anymore.
        /// </summary>
        public static string TxtNotDisplayAnymore {
            get {
                return ResourceManager.GetString("TxtNotDisplayAnymore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eltaria will not be able to provide you with full support, as we cannot guarantee 100% the integrity of your experience on a compromised device..
        /// </summary>
        public static string TxtRedirectionApp {
            get {
                return ResourceManager.GetString("TxtRedirectionApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %1$s will not be able to support you, as we cannot guarantee 100% of your safety and that of your data on a compromised device..
        /// </summary>
        public static string TxtRedirectionAppBranded {
            get {
                // Also starts with "%1$s", so the substituted value becomes the sentence subject.
                return ResourceManager.GetString("TxtRedirectionAppBranded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à For more information, you can contact your administrator or technical support..
        /// </summary>
        public static string TxtRedirectionAppBtn {
            get {
                return ResourceManager.GetString("TxtRedirectionAppBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Warning.
        /// </summary>
        public static string TxtWarning {
            get {
                // As with every property here, the text comes from the resource set chosen by
                // Culture, or by CurrentUICulture when Culture is null.
                return ResourceManager.GetString("TxtWarning", resourceCulture);
            }
        }
    }
}
