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
    public class AppIntegrity_de {
        
        /// <summary>
        /// Built on first use by the ResourceManager getter, then reused for every lookup through
        /// this class and shared by all threads.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until Culture is set. With null, each GetString call below resolves against
        /// the calling thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The class has only static members, so this constructor is never called. The suppression
        /// stops the unused-code rule from flagging it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppIntegrity_de() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The check and the assignment are not locked. Two threads arriving together can
                // each build a manager; the field keeps the later one, and both use the same base
                // name.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the embedded resource's manifest name without
                    // ".resources", or the first GetString throws
                    // MissingManifestResourceException. Culture lookups append the culture name
                    // after this whole string, ".de" included.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.AppIntegrity.de", typeof(AppIntegrity_de).Assembly);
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
            // Static, so a value set here applies to every caller of this class at once, not per
            // thread. It leaves AppIntegrity and the other language classes untouched.
            get {
                return resourceCulture;
            }
            set {
                // Null is accepted and brings lookups back to CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuer.
        /// </summary>
        public static string BtnContinueLabel {
            get {
                // The key is matched exactly, case included, against the resx entry name.
                // GetString returns null when no resource set in the fallback chain holds the key.
                return ResourceManager.GetString("BtnContinueLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quitter l&apos;application.
        /// </summary>
        public static string BtnExitLabel {
            get {
                return ResourceManager.GetString("BtnExitLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuer.
        /// </summary>
        public static string BtnForceExitLabel {
            // Has its own key although its text matches BtnContinueLabel, so editing one resx
            // entry leaves the other as it was.
            get {
                return ResourceManager.GetString("BtnForceExitLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuer.
        /// </summary>
        public static string BtnNotConnectedContinue {
            // Another separate key with the same "continue" text; it can be changed without
            // touching the two labels above.
            get {
                return ResourceManager.GetString("BtnNotConnectedContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Verrouiller le compte.
        /// </summary>
        public static string BtnNotConnectedLock {
            get {
                return ResourceManager.GetString("BtnNotConnectedLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHECK_HARMFUL_FAILED: Impossible de vérifier l&apos;intégrité de votre application.
        /// </summary>
        public static string CodeAndroidCheckHarmfulFailed {
            get {
                // Every Code* value starts with an upper-case code token and a colon. The token is
                // identical in all languages; only the sentence after it is translated.
                return ResourceManager.GetString("CodeAndroidCheckHarmfulFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HARMFULL_APP: Votre application est considérée comme nocive. Veuillez contacter votre administrateur.
        /// </summary>
        public static string CodeAndroidHarmfulApp {
            get {
                return ResourceManager.GetString("CodeAndroidHarmfulApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INTEGRITY_CHECK_ERROR: Impossible de vérifier l&apos;intégrité de votre application.
        /// </summary>
        public static string CodeAndroidIntegrityCheckError {
            get {
                return ResourceManager.GetString("CodeAndroidIntegrityCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INTEGRITY_CHECK_FAILED: Impossible de vérifier l&apos;intégrité du moteur Google Play.
        /// </summary>
        public static string CodeAndroidIntegrityCheckFailed {
            get {
                return ResourceManager.GetString("CodeAndroidIntegrityCheckFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NONCE_NOT_MATCH: Impossible de vérifier l&apos;intégrité de votre application.
        /// </summary>
        public static string CodeAndroidNonceNotMatch {
            get {
                return ResourceManager.GetString("CodeAndroidNonceNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PACKAGE_NOT_MATCH: Impossible de vérifier l&apos;intégrité de votre application.
        /// </summary>
        public static string CodeAndroidPackageNotMatch {
            get {
                return ResourceManager.GetString("CodeAndroidPackageNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ROOTED: Impossible de démarrer votre application car le périphérique est compromis.
        /// </summary>
        public static string CodeAndroidRooted {
            get {
                return ResourceManager.GetString("CodeAndroidRooted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_FAILED: Impossible de vérifier l&apos;intégrité de votre application.
        /// </summary>
        public static string CodeIosCheckFaied {
            get {
                // The key must stay "CodeIosCheckFaied" letter for letter, as the property is
                // named. Renaming only one side makes this lookup return null.
                return ResourceManager.GetString("CodeIosCheckFaied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_REVERS_ENGINEERED: Impossible de démarrer votre application car le périphérique est compromis en raison de risques d&apos;ingénierie inversée.
        /// </summary>
        public static string CodeIosCheckReversEngineered {
            get {
                return ResourceManager.GetString("CodeIosCheckReversEngineered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_REVERS_ENGINEERED_FAILED: Impossible de vérifier l&apos;intégrité de votre application.
        /// </summary>
        public static string CodeIosCheckReversEngineeredFailed {
            get {
                return ResourceManager.GetString("CodeIosCheckReversEngineeredFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_DEGUGGER: Impossible de démarrer votre application car le périphérique est compromis en raison de risques de débogage.
        /// </summary>
        public static string CodeIosDebugger {
            get {
                return ResourceManager.GetString("CodeIosDebugger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_EMULATOR: Impossible de démarrer votre application car le périphérique est compromis en raison de risques d&apos;émulation.
        /// </summary>
        public static string CodeIosEmulator {
            get {
                return ResourceManager.GetString("CodeIosEmulator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_JAILBROKEN: Impossible de démarrer votre application car le périphérique est compromis en raison de risques d&apos;évasion.
        /// </summary>
        public static string CodeIosJailbroken {
            get {
                return ResourceManager.GetString("CodeIosJailbroken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre appareil n&apos;a pas passé le contrôle de sécurité: %1$s..
        /// </summary>
        public static string TxtAlertTitle {
            get {
                // The value holds "%1$s", a positional placeholder that String.Format does not
                // replace. Filling it needs a printf-style formatter or a plain string replace.
                return ResourceManager.GetString("TxtAlertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous avons détecté que la version d&apos;Android installée sur votre appareil n&apos;est pas compatible avec l&apos;exigence d&apos;intégrité des applications de Google..
        /// </summary>
        public static string TxtAndroidVersionIsNotSupportedByGoogle {
            get {
                return ResourceManager.GetString("TxtAndroidVersionIsNotSupportedByGoogle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous verrouiller votre compte dès maintenant afin d&apos;éviter tout détournement de vos informations (identifiants, photos, messages, etc.) ?.
        /// </summary>
        public static string TxtLock {
            get {
                return ResourceManager.GetString("TxtLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ne plus afficher.
        /// </summary>
        public static string TxtNotDisplayAnymore {
            get {
                return ResourceManager.GetString("TxtNotDisplayAnymore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eltaria ne pourra vous fournir un support complet, car nous ne pouvons garantir à 100% l&apos;intégrité de votre expérience sur un périphérique compromis..
        /// </summary>
        public static string TxtRedirectionApp {
            get {
                return ResourceManager.GetString("TxtRedirectionApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %1$s ne pourra garantir à 100% votre sécurité et l&apos;intégrité de vos données sur un périphérique compromis.
        ///Nous ne pourrons également pas offrir le support complet de l&apos;application..
        /// </summary>
        public static string TxtRedirectionAppBranded {
            // Also takes "%1$s", here at the very start, so whatever is substituted opens the
            // sentence. The value holds a line break between its two sentences.
            get {
                return ResourceManager.GetString("TxtRedirectionAppBranded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour plus d&apos;informations, vous pouvez contacter votre administrateur ou support technique..
        /// </summary>
        public static string TxtRedirectionAppBtn {
            get {
                return ResourceManager.GetString("TxtRedirectionAppBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissement.
        /// </summary>
        public static string TxtWarning {
            get {
                return ResourceManager.GetString("TxtWarning", resourceCulture);
            }
        }
    }
}
