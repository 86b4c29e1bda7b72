namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was generated automatically by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AdminAlert {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AdminAlert() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.AdminAlert", typeof(AdminAlert).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Ajouter un description.
        /// </summary>
        public static string TxtAddDescriptionButtonLabel {
            get {
                return ResourceManager.GetString("TxtAddDescriptionButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminée.
        /// </summary>
        public static string TxtAdminAlertEndedStateLabel {
            get {
                return ResourceManager.GetString("TxtAdminAlertEndedStateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Planifiée.
        /// </summary>
        public static string TxtAdminAlertPlannedStateLabel {
            get {
                return ResourceManager.GetString("TxtAdminAlertPlannedStateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Envoyé.
        /// </summary>
        public static string TxtAdminAlertSentLabel {
            get {
                return ResourceManager.GetString("TxtAdminAlertSentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vu.
        /// </summary>
        public static string TxtAdminAlertViewsLabel {
            get {
                return ResourceManager.GetString("TxtAdminAlertViewsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audience.
        /// </summary>
        public static string TxtAdminNewAlertAudienceLabel {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertAudienceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date de publication.
        /// </summary>
        public static string TxtAdminNewAlertBeginDateLabel {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertBeginDateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Annuler.
        /// </summary>
        public static string TxtAdminNewAlertCancelBtn {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertCancelBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string TxtAdminNewAlertDescriptionLabel {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertDescriptionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nouvelle description.
        /// </summary>
        public static string TxtAdminNewAlertEditorPlaceholder {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertEditorPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date de fin.
        /// </summary>
        public static string TxtAdminNewAlertEndDateLabel {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertEndDateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lecture obligatoire.
        /// </summary>
        public static string TxtAdminNewAlertMustReadLabel {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertMustReadLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enregistrer.
        /// </summary>
        public static string TxtAdminNewAlertSaveBtn {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertSaveBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Envoyer.
        /// </summary>
        public static string TxtAdminNewAlertSendBtn {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertSendBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nouvelle alerte.
        /// </summary>
        public static string TxtAdminNewAlertTitle {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Titre.
        /// </summary>
        public static string TxtAdminNewAlertTitleLabel {
            get {
                return ResourceManager.GetString("TxtAdminNewAlertTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} a modifié l&apos;alerte le {1}.
        /// </summary>
        public static string TxtLastEditedByLabel {
            get {
                return ResourceManager.GetString("TxtLastEditedByLabel", resourceCulture);
            }
        }
    }
}
