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
    public class AppIntegrity_es {
        
        /// <summary>
        /// Cached manager for this Spanish class. It is created once and is independent of the one
        /// in AppIntegrity.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is assigned; lookups then follow the thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Nothing constructs this type; its members are all static, and the attribute keeps the
        /// analyzer from reporting the unused constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppIntegrity_es() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Check-then-set without a lock. Parallel first calls may each create a manager,
                // and the last assignment stays in the field.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The string must match the embedded manifest resource name minus
                    // ".resources". A mismatch surfaces as MissingManifestResourceException on the
                    // first GetString, not here.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.AppIntegrity.es", typeof(AppIntegrity_es).Assembly);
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
            // Reads only this class's field; the other language classes each hold their own
            // culture.
            get {
                return resourceCulture;
            }
            set {
                // Applies process-wide for this class, not per thread. Null returns lookups to
                // CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuar.
        /// </summary>
        public static string BtnContinueLabel {
            get {
                // Exact, case-sensitive key match. A key absent from every resource set in the
                // fallback chain yields null.
                return ResourceManager.GetString("BtnContinueLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Salir de la aplicación.
        /// </summary>
        public static string BtnExitLabel {
            get {
                return ResourceManager.GetString("BtnExitLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuar.
        /// </summary>
        public static string BtnForceExitLabel {
            get {
                // Same text as BtnContinueLabel but a different key, so the two entries are edited
                // separately.
                return ResourceManager.GetString("BtnForceExitLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuar.
        /// </summary>
        public static string BtnNotConnectedContinue {
            get {
                // Also reads "Continuar"; its entry is independent of the other two continue
                // labels.
                return ResourceManager.GetString("BtnNotConnectedContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bloquear la cuenta.
        /// </summary>
        public static string BtnNotConnectedLock {
            get {
                return ResourceManager.GetString("BtnNotConnectedLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHECK_HARMFUL_FAILED: No se puede comprobar la integridad de su aplicación.
        /// </summary>
        public static string CodeAndroidCheckHarmfulFailed {
            get {
                // The value opens with a fixed code token and a colon; translators change only the
                // sentence that follows.
                return ResourceManager.GetString("CodeAndroidCheckHarmfulFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HARMFULL_APP: Su aplicación se considera dañina. Póngase en contacto con su administrador.
        /// </summary>
        public static string CodeAndroidHarmfulApp {
            get {
                return ResourceManager.GetString("CodeAndroidHarmfulApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INTEGRITY_CHECK_ERROR: No se puede comprobar la integridad de su aplicación.
        /// </summary>
        public static string CodeAndroidIntegrityCheckError {
            get {
                return ResourceManager.GetString("CodeAndroidIntegrityCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INTEGRITY_CHECK_FAILED: No se puede comprobar la integridad de Google Play Engine.
        /// </summary>
        public static string CodeAndroidIntegrityCheckFailed {
            get {
                return ResourceManager.GetString("CodeAndroidIntegrityCheckFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NONCE_NOT_MATCH: No se puede comprobar la integridad de su aplicación.
        /// </summary>
        public static string CodeAndroidNonceNotMatch {
            get {
                return ResourceManager.GetString("CodeAndroidNonceNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PACKAGE_NOT_MATCH: No se puede comprobar la integridad de su aplicación.
        /// </summary>
        public static string CodeAndroidPackageNotMatch {
            get {
                return ResourceManager.GetString("CodeAndroidPackageNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ROOTED: No se puede iniciar su aplicación porque el dispositivo está comprometido..
        /// </summary>
        public static string CodeAndroidRooted {
            get {
                return ResourceManager.GetString("CodeAndroidRooted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_FAILED: No se puede comprobar la integridad de su aplicación.
        /// </summary>
        public static string CodeIosCheckFaied {
            get {
                // The lookup key must stay exactly "CodeIosCheckFaied", matching the property
                // name. Changing one without the other returns null.
                return ResourceManager.GetString("CodeIosCheckFaied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_REVERS_ENGINEERED: No se puede iniciar su aplicación porque el dispositivo está comprometido como resultado del riesgo de ingeniería inversa..
        /// </summary>
        public static string CodeIosCheckReversEngineered {
            get {
                return ResourceManager.GetString("CodeIosCheckReversEngineered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_CHECK_REVERS_ENGINEERED_FAILED: No se puede comprobar la integridad de su aplicación.
        /// </summary>
        public static string CodeIosCheckReversEngineeredFailed {
            get {
                return ResourceManager.GetString("CodeIosCheckReversEngineeredFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_DEGUGGER: No se puede iniciar su aplicación porque el dispositivo está comprometido como resultado del riesgo del debugger..
        /// </summary>
        public static string CodeIosDebugger {
            get {
                return ResourceManager.GetString("CodeIosDebugger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_EMULATOR: No se puede iniciar su aplicación porque el dispositivo está comprometido como resultado del riesgo del emulador..
        /// </summary>
        public static string CodeIosEmulator {
            get {
                return ResourceManager.GetString("CodeIosEmulator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IOS_JAILBROKEN: No se puede iniciar su aplicación porque el dispositivo está comprometido como resultado del riesgo del jail broken..
        /// </summary>
        public static string CodeIosJailbroken {
            get {
                return ResourceManager.GetString("CodeIosJailbroken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Su dispositivo no supera la verificación de seguridad: %1$s..
        /// </summary>
        public static string TxtAlertTitle {
            get {
                // Contains "%1$s", which String.Format does not fill. It needs a printf-style
                // formatter or a direct replace of that substring.
                return ResourceManager.GetString("TxtAlertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hemos detectado que la versión de Android instalada en su dispositivo no es compatible con el requisito de integridad de la aplicación de Google..
        /// </summary>
        public static string TxtAndroidVersionIsNotSupportedByGoogle {
            get {
                return ResourceManager.GetString("TxtAndroidVersionIsNotSupportedByGoogle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ¿Desea bloquear su cuenta ahora mismo para evitar que su información (identificadores, fotos, mensajes, etc.) sea pirateada?.
        /// </summary>
        public static string TxtLock {
            get {
                return ResourceManager.GetString("TxtLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ya no mostrar.
        /// </summary>
        public static string TxtNotDisplayAnymore {
            get {
                return ResourceManager.GetString("TxtNotDisplayAnymore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Eltaria no podrá brindarle asistencia completa, ya que no podemos garantizar el 100% de la integridad de su experiencia en un dispositivo comprometido..
        /// </summary>
        public static string TxtRedirectionApp {
            get {
                return ResourceManager.GetString("TxtRedirectionApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à %1$s no podrá brindarle asistencia, ya que no podemos garantizar el 100% de la seguridad y la de sus datos en un dispositivo comprometido..
        /// </summary>
        public static string TxtRedirectionAppBranded {
            get {
                // "%1$s" sits at the start, so the inserted value begins the sentence.
                return ResourceManager.GetString("TxtRedirectionAppBranded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Para obtener más información, puede comunicarse con su administrador o soporte técnico..
        /// </summary>
        public static string TxtRedirectionAppBtn {
            get {
                return ResourceManager.GetString("TxtRedirectionAppBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aviso.
        /// </summary>
        public static string TxtWarning {
            get {
                // Resolved through the cached manager with the culture set on this class, or
                // CurrentUICulture when that is null.
                return ResourceManager.GetString("TxtWarning", resourceCulture);
            }
        }
    }
}
