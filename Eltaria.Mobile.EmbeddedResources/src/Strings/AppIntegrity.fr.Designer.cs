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
    public class AppIntegrity_fr {
        
        /// <summary>
        /// Built by the getter on first request and reused afterwards; all threads share it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Starts null, so lookups use CurrentUICulture until Culture is set.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Only static members exist, so the constructor is never reached; the suppression is for
        /// the analyzer rule on uncalled code.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppIntegrity_fr() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The null test and the store are not atomic. Concurrent first calls can create
                // two managers, and the field ends up with the last.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // Must equal the manifest resource name without ".resources". Culture-specific
                    // lookups append the culture after this full name, ".fr" included.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.AppIntegrity.fr", typeof(AppIntegrity_fr).Assembly);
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
            // Private to this French class. Setting AppIntegrity.Culture has no effect here.
            get {
                return resourceCulture;
            }
            set {
                // Static field, so the change is seen by every thread using this class. Null
                // restores CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuer.
        /// </summary>
        public static string BtnContinueLabel {
            get {
                // The key is compared exactly, including case. When no resource set in the
                // fallback chain has it, the result is null.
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
            get {
                // Same text as BtnContinueLabel, stored under its own key; editing either entry
                // does not alter the other.
                return ResourceManager.GetString("BtnForceExitLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuer.
        /// </summary>
        public static string BtnNotConnectedContinue {
            get {
                // Also "Continuer", and again under a key of its own.
                return ResourceManager.GetString("BtnNotConnectedContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Verrouiller mon compte.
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
                // The code token before the colon stays identical across languages; only the
                // sentence after it is translated.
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
                // Key spelling "CodeIosCheckFaied" must match the resx entry exactly; property and
                // entry are renamed together.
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
                // The "%1$s" placeholder is printf style. String.Format leaves it as literal text,
                // so it must be filled by another formatter or a replace.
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
            get {
                // Placeholder at the start, so the substituted value leads the sentence. The value
                // holds a line break between two sentences.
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
                // Text comes from the set picked by this class's Culture, or by CurrentUICulture
                // when Culture is null.
                return ResourceManager.GetString("TxtWarning", resourceCulture);
            }
        }
    }
}
