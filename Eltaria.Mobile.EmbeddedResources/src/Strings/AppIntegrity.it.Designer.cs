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
    public class AppIntegrity_it {
        
        /// <summary>
        /// Lazily created manager, kept for the process lifetime and shared by all threads.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default; lookups then use the thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// This constructor is never called because every member is static; the attribute quiets
        /// the unused-code rule.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppIntegrity_it() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Unlocked lazy init. Two threads can each create a manager, and the later
                // assignment is the one kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // Has to match the embedded resource's manifest name minus ".resources", or
                    // GetString throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.AppIntegrity.it", typeof(AppIntegrity_it).Assembly);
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
            // Independent of the Culture on the other language classes.
            get {
                return resourceCulture;
            }
            set {
                // Process-wide for this class, not per thread. Null means CurrentUICulture
                // decides.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continua.
        /// </summary>
        public static string BtnContinueLabel {
            get {
                // Case-sensitive, exact key match. Null comes back when the key is in no resource
                // set along the fallback chain.
                return ResourceManager.GetString("BtnContinueLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uscita dall’applicazione.
        /// </summary>
        public static string BtnExitLabel {
            get {
                // Some Italian values use the typographic apostrophe (U+2019) and others the ASCII
                // one. Code comparing against this text must use the character the resx holds.
                return ResourceManager.GetString("BtnExitLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continua.
        /// </summary>
        public static string BtnForceExitLabel {
            get {
                // Same text as BtnContinueLabel under a separate key, so each entry changes
                // independently.
                return ResourceManager.GetString("BtnForceExitLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continua.
        /// </summary>
        public static string BtnNotConnectedContinue {
            get {
                // A third "Continua" entry, independent of the other two.
                return ResourceManager.GetString("BtnNotConnectedContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Blocca l’account.
        /// </summary>
        public static string BtnNotConnectedLock {
            get {
                return ResourceManager.GetString("BtnNotConnectedLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHECK_HARMFUL_FAILED: Impossibile verificare l&apos;integrità dell&apos;applicazione.
        /// </summary>
        public static string CodeAndroidCheckHarmfulFailed {
            get {
                // Begins with an unchanging code token and colon; only the Italian sentence after
                // it is translated.
                return ResourceManager.GetString("CodeAndroidCheckHarmfulFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HARMFULL_APP: L&apos;applicazione è classificata come dannosa. Contattare l&apos;amministratore.
        /// </summary>
        public static string CodeAndroidHarmfulApp {
            get {
                return ResourceManager.GetString("CodeAndroidHarmfulApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INTEGRITY_CHECK_ERROR: Impossibile verificare l&apos;integrità dell&apos;applicazione.
        /// </summary>
        public static string CodeAndroidIntegrityCheckError {
            get {
                return ResourceManager.GetString("CodeAndroidIntegrityCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INTEGRITY_CHECK_FAILED: Impossibile verificare l&apos;integrità del Google Play Engine.
        /// </summary>
        public static string CodeAndroidIntegrityCheckFailed {
            get {
                return ResourceManager.GetString("CodeAndroidIntegrityCheckFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NONCE_NOT_MATCH: Impossibile verificare l&apos;integrità dell&apos;applicazione.
        /// </summary>
        public static string CodeAndroidNonceNotMatch {
            get {
                return ResourceManager.GetString("CodeAndroidNonceNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PACKAGE_NOT_MATCH: Impossibile verificare l&apos;integrità dell&apos;applicazione.
        /// </summary>
        public static string CodeAndroidPackageNotMatch {
            get {
                return ResourceManager.GetString("CodeAndroidPackageNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ROOTED: Impossibile avviare l&apos;applicazione perché il dispositivo è compromesso.
        /// </summary>
        public static string CodeAndroidRooted {
            get {
                return ResourceManager.GetString("CodeAndroidRooted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_FAILED: Impossibile verificare l&apos;integrità dell&apos;applicazione.
        /// </summary>
        public static string CodeIosCheckFaied {
            get {
                // The key stays "CodeIosCheckFaied" exactly as the property is named. Renaming one
                // side only gives null.
                return ResourceManager.GetString("CodeIosCheckFaied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_REVERS_ENGINEERED: Impossibile avviare l&apos;applicazione poiché il dispositivo è compromesso a causa del rischio di reverse-engineering.
        /// </summary>
        public static string CodeIosCheckReversEngineered {
            get {
                return ResourceManager.GetString("CodeIosCheckReversEngineered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_REVERS_ENGINEERED_FAILED: Impossibile verificare l&apos;integrità dell&apos;applicazione.
        /// </summary>
        public static string CodeIosCheckReversEngineeredFailed {
            get {
                return ResourceManager.GetString("CodeIosCheckReversEngineeredFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_DEGUGGER: Impossibile avviare l&apos;applicazione poiché il dispositivo risulta non sicuro per presenza debugger.
        /// </summary>
        public static string CodeIosDebugger {
            get {
                return ResourceManager.GetString("CodeIosDebugger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_EMULATOR: Impossibile avviare l&apos;applicazione poiché il dispositivo risulta non sicuro per presenza emulatore.
        /// </summary>
        public static string CodeIosEmulator {
            get {
                return ResourceManager.GetString("CodeIosEmulator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_JAILBROKEN: Impossibile avviare l&apos;applicazione poiché il dispositivo risulta non sicuro in quanto Jail Broken.
        /// </summary>
        public static string CodeIosJailbroken {
            get {
                return ResourceManager.GetString("CodeIosJailbroken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il dispositivo non supera la verifica di sicurezza: %1$s..
        /// </summary>
        public static string TxtAlertTitle {
            get {
                // "%1$s" is not a String.Format item and passes through it unchanged; it needs a
                // printf-style formatter or a replace.
                return ResourceManager.GetString("TxtAlertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sul dispositivo è installata una versione di Android non compatibile con i requisiti di integrità delle applicazioni di Google..
        /// </summary>
        public static string TxtAndroidVersionIsNotSupportedByGoogle {
            get {
                return ResourceManager.GetString("TxtAndroidVersionIsNotSupportedByGoogle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bloccare immediatamente l’account per evitare qualsiasi hijacking delle proprie informazioni (ID, foto, messaggi, ecc.)?.
        /// </summary>
        public static string TxtLock {
            get {
                return ResourceManager.GetString("TxtLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non mostrare più.
        /// </summary>
        public static string TxtNotDisplayAnymore {
            get {
                return ResourceManager.GetString("TxtNotDisplayAnymore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eltaria non supporterà al 100% la sicurezza dell’esperienza sul dispositivo non sicuro..
        /// </summary>
        public static string TxtRedirectionApp {
            get {
                return ResourceManager.GetString("TxtRedirectionApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %1$s non supporterà al 100% la sicurezza dell’esperienza sul dispositivo non sicuro..
        /// </summary>
        public static string TxtRedirectionAppBranded {
            get {
                // The placeholder opens the sentence, so the inserted value becomes its subject.
                return ResourceManager.GetString("TxtRedirectionAppBranded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maggiori informazioni possono essere richieste all’amministratore o all’assistenza tecnica..
        /// </summary>
        public static string TxtRedirectionAppBtn {
            get {
                return ResourceManager.GetString("TxtRedirectionAppBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attenzione.
        /// </summary>
        public static string TxtWarning {
            get {
                // Looked up with this class's Culture, or with CurrentUICulture while that is
                // null.
                return ResourceManager.GetString("TxtWarning", resourceCulture);
            }
        }
    }
}
