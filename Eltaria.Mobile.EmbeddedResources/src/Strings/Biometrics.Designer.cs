namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   Une classe de ressource fortement typée, destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Biometrics {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Biometrics() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Biometrics", typeof(Biometrics).Assembly);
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
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez vous authentifier pour accéder au service.
        /// </summary>
        public static string TxtBiometricAuthenticationLabel {
            get {
                return ResourceManager.GetString("TxtBiometricAuthenticationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentification.
        /// </summary>
        public static string TxtBiometricAuthenticationTitle {
            get {
                return ResourceManager.GetString("TxtBiometricAuthenticationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre empreinte a été modifié. En conséquence, votre empreinte &lt;strong&gt;ne sera plus disponible&lt;/strong&gt;. Veuillez vous authentifier.
        /// </summary>
        public static string TxtBiometricInvalidatedLabel {
            get {
                return ResourceManager.GetString("TxtBiometricInvalidatedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trop de tentatives ont été effectuées. Vous devez déverouiller votre téléphone à l&apos;aide d&apos;un code PIN, pattern ou mot de passe et réouvrir l&apos;application..
        /// </summary>
        public static string TxtBiometricLockedPermanentlyLabel {
            get {
                return ResourceManager.GetString("TxtBiometricLockedPermanentlyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déverrouillage de l&apos;empreinte.
        /// </summary>
        public static string TxtBiometricLockoutTitleLabel {
            get {
                return ResourceManager.GetString("TxtBiometricLockoutTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous activer la connexion avec votre empreinte au lieu d&apos;utiliser votre mot de passe ?.
        /// </summary>
        public static string TxtBiometricPermissionMessageLabel {
            get {
                return ResourceManager.GetString("TxtBiometricPermissionMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plus tard.
        /// </summary>
        public static string TxtBiometricPermissionNoLabel {
            get {
                return ResourceManager.GetString("TxtBiometricPermissionNoLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous pouvez maintenant vous connecter avec votre empreinte.
        /// </summary>
        public static string TxtBiometricPermissionTitleLabel {
            get {
                return ResourceManager.GetString("TxtBiometricPermissionTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer.
        /// </summary>
        public static string TxtBiometricPermissionYesLabel {
            get {
                return ResourceManager.GetString("TxtBiometricPermissionYesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identification.
        /// </summary>
        public static string TxtBiometricTitleLabel {
            get {
                return ResourceManager.GetString("TxtBiometricTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string TxtFingerprintAuthenticationCancelLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintAuthenticationCancelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Placez votre doigt sur le capteur d&apos;empreinte pour vous identifier.
        /// </summary>
        public static string TxtFingerprintAuthenticationLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintAuthenticationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe.
        /// </summary>
        public static string TxtFingerprintAuthenticationPasswordLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintAuthenticationPasswordLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activation de l&apos;empreinte.
        /// </summary>
        public static string TxtFingerprintAuthenticationTitle {
            get {
                return ResourceManager.GetString("TxtFingerprintAuthenticationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre empreinte a été modifié. En conséquence, votre empreinte &lt;strong&gt;ne sera plus disponible&lt;/strong&gt;. Veuillez vous authentifier avec votre mot de passe.
        /// </summary>
        public static string TxtFingerprintInvalidatedLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintInvalidatedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à S&apos;authentifier.
        /// </summary>
        public static string TxtFingerprintInvalidatedReauthButtonLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintInvalidatedReauthButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre empreinte est actuellement verrouillée. Veuillez réessayer ultérieurement..
        /// </summary>
        public static string TxtFingerprintLockedLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintLockedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trop de tentatives ont été effectuées. Vous devez vous authentifier de nouveau.
        /// </summary>
        public static string TxtFingerprintLockedPermanentlyLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintLockedPermanentlyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous activer la connexion avec votre empreinte au lieu d&apos;utiliser votre mot de passe ?.
        /// </summary>
        public static string TxtFingerprintPermissionMessageLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintPermissionMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activation de votre empreinte.
        /// </summary>
        public static string TxtFingerprintSettingLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintSettingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Placez votre doigt sur le capteur d&apos;empreinte pour déverouiller l&apos;application.
        /// </summary>
        public static string TxtFingerprintUnlockLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintUnlockLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Placez votre doigt sur le capteur d&apos;empreinte pour confirmer.
        /// </summary>
        public static string TxtFingerprintValidationLabel {
            get {
                return ResourceManager.GetString("TxtFingerprintValidationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déverrouillage de l&apos;empreinte.
        /// </summary>
        public static string TxtTouchIdLockoutTitleLabel {
            get {
                return ResourceManager.GetString("TxtTouchIdLockoutTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous activer la connexion avec votre empreinte au lieu d&apos;utiliser votre mot de passe ?.
        /// </summary>
        public static string TxtTouchIdPermissionMessageLabel {
            get {
                return ResourceManager.GetString("TxtTouchIdPermissionMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plus tard.
        /// </summary>
        public static string TxtTouchIdPermissionNoLabel {
            get {
                return ResourceManager.GetString("TxtTouchIdPermissionNoLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous pouvez maintenant vous connecter avec votre empreinte.
        /// </summary>
        public static string TxtTouchIdPermissionTitleLabel {
            get {
                return ResourceManager.GetString("TxtTouchIdPermissionTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer.
        /// </summary>
        public static string TxtTouchIdPermissionYesLabel {
            get {
                return ResourceManager.GetString("TxtTouchIdPermissionYesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrer l&apos;empreinte ?.
        /// </summary>
        public static string TxtTouchIdSettingLabel {
            get {
                return ResourceManager.GetString("TxtTouchIdSettingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identification.
        /// </summary>
        public static string TxtTouchIdTitleLabel {
            get {
                return ResourceManager.GetString("TxtTouchIdTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Empreinte obligatoire.
        /// </summary>
        public static string TxtValidateFingerprintMandatoryLabel {
            get {
                return ResourceManager.GetString("TxtValidateFingerprintMandatoryLabel", resourceCulture);
            }
        }
    }
}
