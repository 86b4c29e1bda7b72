namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Admin_fr {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Admin_fr() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Admin.fr", typeof(Admin_fr).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes les
        ///   recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        public static string AddEndDateLabel {
            get {
                return ResourceManager.GetString("AddEndDateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégories.
        /// </summary>
        public static string AdminContentCategoriesLabel {
            get {
                return ResourceManager.GetString("AdminContentCategoriesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Canal.
        /// </summary>
        public static string AdminContentChannelsLabel {
            get {
                return ResourceManager.GetString("AdminContentChannelsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir des catégories.
        /// </summary>
        public static string AdminContentChooseCategoriesLabel {
            get {
                return ResourceManager.GetString("AdminContentChooseCategoriesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir un canal.
        /// </summary>
        public static string AdminContentChooseChannelsLabel {
            get {
                return ResourceManager.GetString("AdminContentChooseChannelsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement des données en cours....
        /// </summary>
        public static string AdminContentLoadingLabel {
            get {
                return ResourceManager.GetString("AdminContentLoadingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lien source.
        /// </summary>
        public static string AdminContentOriginalLinkLabel {
            get {
                return ResourceManager.GetString("AdminContentOriginalLinkLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro d&apos;alerte.
        /// </summary>
        public static string AlertVueNumberLabel {
            get {
                return ResourceManager.GetString("AlertVueNumberLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les utilisateurs externe.
        /// </summary>
        public static string AllExternalUsers {
            get {
                return ResourceManager.GetString("AllExternalUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les utilisateurs.
        /// </summary>
        public static string AllUsers {
            get {
                return ResourceManager.GetString("AllUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les utilisateurs sauf externe.
        /// </summary>
        public static string AllUsersExceptExternals {
            get {
                return ResourceManager.GetString("AllUsersExceptExternals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer une audience.
        /// </summary>
        public static string AudienceCreateButtonText {
            get {
                return ResourceManager.GetString("AudienceCreateButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Audience.
        /// </summary>
        public static string AudienceLabel {
            get {
                return ResourceManager.GetString("AudienceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer l&apos;envoi d&apos;audience.
        /// </summary>
        public static string AudienceSwitchLabel {
            get {
                return ResourceManager.GetString("AudienceSwitchLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoi d&apos;audience.
        /// </summary>
        public static string AudienceTitle {
            get {
                return ResourceManager.GetString("AudienceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string CancelButtonLabel {
            get {
                return ResourceManager.GetString("CancelButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler le refus.
        /// </summary>
        public static string CancelQuickRefuseButtonLabel {
            get {
                return ResourceManager.GetString("CancelQuickRefuseButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler la validation.
        /// </summary>
        public static string CancelQuickValidationButtonLabel {
            get {
                return ResourceManager.GetString("CancelQuickValidationButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmer.
        /// </summary>
        public static string ConfirmQuickRefuseButtonLabel {
            get {
                return ResourceManager.GetString("ConfirmQuickRefuseButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmer.
        /// </summary>
        public static string ConfirmQuickValidationButtonLabel {
            get {
                return ResourceManager.GetString("ConfirmQuickValidationButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souhaitez-vous valider ce contenu ?.
        /// </summary>
        public static string ConfirmQuickValidationTitle {
            get {
                return ResourceManager.GetString("ConfirmQuickValidationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune.
        /// </summary>
        public static string NoAlertLabel {
            get {
                return ResourceManager.GetString("NoAlertLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Notifier les utilisateurs.
        /// </summary>
        public static string NotifyUsersLabel {
            get {
                return ResourceManager.GetString("NotifyUsersLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Administrateurs seulement.
        /// </summary>
        public static string OnlyAdministrators {
            get {
                return ResourceManager.GetString("OnlyAdministrators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Audience prédéfinie.
        /// </summary>
        public static string PredefinedAudience {
            get {
                return ResourceManager.GetString("PredefinedAudience", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de publication.
        /// </summary>
        public static string PublicationDateLabel {
            get {
                return ResourceManager.GetString("PublicationDateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commandes d&apos;administration rapide.
        /// </summary>
        public static string QuickAdministrationCommandsTitle {
            get {
                return ResourceManager.GetString("QuickAdministrationCommandsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refuser.
        /// </summary>
        public static string QuickRefuseLabel {
            get {
                return ResourceManager.GetString("QuickRefuseLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Motif du Refus....
        /// </summary>
        public static string QuickRefuseReasonPlaceholder {
            get {
                return ResourceManager.GetString("QuickRefuseReasonPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souhaitez-vous refuser ce contenu ?.
        /// </summary>
        public static string QuickRefuseTitle {
            get {
                return ResourceManager.GetString("QuickRefuseTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validé.
        /// </summary>
        public static string QuickValidationLabel {
            get {
                return ResourceManager.GetString("QuickValidationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer la date de fin.
        /// </summary>
        public static string RemoveEndDateLabel {
            get {
                return ResourceManager.GetString("RemoveEndDateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SMS Restants.
        /// </summary>
        public static string SmsAccountAmountLabel {
            get {
                return ResourceManager.GetString("SmsAccountAmountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SMS disponible.
        /// </summary>
        public static string SmsCreditsLabel {
            get {
                return ResourceManager.GetString("SmsCreditsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Estimation du coût.
        /// </summary>
        public static string SmsEstimateAmountLabel {
            get {
                return ResourceManager.GetString("SmsEstimateAmountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer l&apos;envoi de SMS.
        /// </summary>
        public static string SmsSwitchLabel {
            get {
                return ResourceManager.GetString("SmsSwitchLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention, si votre solde SMS est insuffisant, l&apos;envoi de SMS ne sera pas effectif et vos utilisateurs ne seront pas notifiés..
        /// </summary>
        public static string SmsWarningLabel {
            get {
                return ResourceManager.GetString("SmsWarningLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention, {0} utilisateurs n&apos;ont pas de numéro de téléphone associé ou n&apos;auront pas reçu de SMS..
        /// </summary>
        public static string SmsWarningUsersLabel {
            get {
                return ResourceManager.GetString("SmsWarningUsersLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archiver.
        /// </summary>
        public static string TxtAdminContentArchiveButton {
            get {
                return ResourceManager.GetString("TxtAdminContentArchiveButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créé par {0}.
        /// </summary>
        public static string TxtAdminContentCreatedByLabel {
            get {
                return ResourceManager.GetString("TxtAdminContentCreatedByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string TxtAdminContentDeleteButton {
            get {
                return ResourceManager.GetString("TxtAdminContentDeleteButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Repasser en brouillon.
        /// </summary>
        public static string TxtAdminContentDraftButton {
            get {
                return ResourceManager.GetString("TxtAdminContentDraftButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de publication.
        /// </summary>
        public static string TxtAdminContentNoPostsLabel {
            get {
                return ResourceManager.GetString("TxtAdminContentNoPostsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider.
        /// </summary>
        public static string TxtAdminContentPublishButton {
            get {
                return ResourceManager.GetString("TxtAdminContentPublishButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refuser.
        /// </summary>
        public static string TxtAdminContentRefuseButton {
            get {
                return ResourceManager.GetString("TxtAdminContentRefuseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrer.
        /// </summary>
        public static string TxtAdminContentSaveButton {
            get {
                return ResourceManager.GetString("TxtAdminContentSaveButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En attente de validation.
        /// </summary>
        public static string TxtAdminContentWaitingForValidationLabel {
            get {
                return ResourceManager.GetString("TxtAdminContentWaitingForValidationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souhaitez-vous valider ce contenu ?.
        /// </summary>
        public static string TxtPublishConfirmationLabel {
            get {
                return ResourceManager.GetString("TxtPublishConfirmationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souhaitez-vous refuser ce contenu ?.
        /// </summary>
        public static string TxtRefusedConfirmationLabel {
            get {
                return ResourceManager.GetString("TxtRefusedConfirmationLabel", resourceCulture);
            }
        }
    }
}
