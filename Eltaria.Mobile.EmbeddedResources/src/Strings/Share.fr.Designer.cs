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
    public class Share_fr {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Share_fr() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Share.fr", typeof(Share_fr).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Annuler
        ///un post.
        /// </summary>
        public static string CancelScheduleButtonLabel {
            get {
                return ResourceManager.GetString("CancelScheduleButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string CancelShareButtonLabel {
            get {
                return ResourceManager.GetString("CancelShareButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler le partage.
        /// </summary>
        public static string CancelShareTitle {
            get {
                return ResourceManager.GetString("CancelShareTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisissez les channels sur lesquels partager.
        /// </summary>
        public static string ChannelsSelectionateLabel {
            get {
                return ResourceManager.GetString("ChannelsSelectionateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} {1} partage cette pépite
        ///    depuis {2}.
        /// </summary>
        public static string CompanyTaglineLabel {
            get {
                return ResourceManager.GetString("CompanyTaglineLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} {1} attend la validation de votre manager pour
        ///    partager cette pépite depuis {2}.
        /// </summary>
        public static string CompanyTaglineRequiredLabel {
            get {
                return ResourceManager.GetString("CompanyTaglineRequiredLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuer.
        /// </summary>
        public static string ContinueShareButtonLabel {
            get {
                return ResourceManager.GetString("ContinueShareButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de publication planifiée de la file d&apos;attente de contenu est dans le passé. Veuillez choisir une nouvelle date de publication planifiée.
        /// </summary>
        public static string CoreScheduledShareWrongDate {
            get {
                return ResourceManager.GetString("CoreScheduledShareWrongDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Post now.
        /// </summary>
        public static string CreatedContentPostButtonLabel {
            get {
                return ResourceManager.GetString("CreatedContentPostButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Schedule.
        /// </summary>
        public static string CreatedContentScheduleButtonLabel {
            get {
                return ResourceManager.GetString("CreatedContentScheduleButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 
        ///
        ///Please select a time to post.
        ///
        ///Eltaria shares should not be scheduled more than 30 days in advance..
        /// </summary>
        public static string CreatedContentScheduleLabel {
            get {
                return ResourceManager.GetString("CreatedContentScheduleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Schedule your post.
        /// </summary>
        public static string CreatedContentScheduleTitleLabel {
            get {
                return ResourceManager.GetString("CreatedContentScheduleTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Share this UGC on?.
        /// </summary>
        public static string CreatedContentShareQuestion {
            get {
                return ResourceManager.GetString("CreatedContentShareQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string DatePickerCancelButtonLabel {
            get {
                return ResourceManager.GetString("DatePickerCancelButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmer.
        /// </summary>
        public static string DatePickerConfirmButtonLabel {
            get {
                return ResourceManager.GetString("DatePickerConfirmButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le post.
        /// </summary>
        public static string DeleteScheduleButtonLabel {
            get {
                return ResourceManager.GetString("DeleteScheduleButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Repost from Facebook....
        /// </summary>
        public static string FacebookShareRepostLabel {
            get {
                return ResourceManager.GetString("FacebookShareRepostLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déjà partagé sur ce groupe.
        /// </summary>
        public static string GroupAlreadySharedOnText {
            get {
                return ResourceManager.GetString("GroupAlreadySharedOnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suivant.
        /// </summary>
        public static string NextLabel {
            get {
                return ResourceManager.GetString("NextLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il n&apos;y a qu&apos;un seul groupe dans votre équipe.
        /// </summary>
        public static string OnlyOneGroupLabel {
            get {
                return ResourceManager.GetString("OnlyOneGroupLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe selectionné.
        /// </summary>
        public static string SelectedGroupLabel {
            get {
                return ResourceManager.GetString("SelectedGroupLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer via outil mail externe.
        /// </summary>
        public static string ShareByMailExternalButton {
            get {
                return ResourceManager.GetString("ShareByMailExternalButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer via Eltaria.
        /// </summary>
        public static string ShareByMailEltariaButton {
            get {
                return ResourceManager.GetString("ShareByMailEltariaButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string ShareCancelDeletionButtonLabel {
            get {
                return ResourceManager.GetString("ShareCancelDeletionButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmer.
        /// </summary>
        public static string ShareConfirmDeletionButtonLabel {
            get {
                return ResourceManager.GetString("ShareConfirmDeletionButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comment voudriez vous partager ce contenu?.
        /// </summary>
        public static string ShareContentHowToQuestion {
            get {
                return ResourceManager.GetString("ShareContentHowToQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le post.
        /// </summary>
        public static string ShareDeletionTitle {
            get {
                return ResourceManager.GetString("ShareDeletionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commencer et modifier le planning dans l&apos;onglet gestion des contenus ou la file d&apos;attente de contenu.
        /// </summary>
        public static string ShareNextStepsChangeSchedule {
            get {
                return ResourceManager.GetString("ShareNextStepsChangeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauver en brouillon.
        /// </summary>
        public static string ShareNextStepsSave {
            get {
                return ResourceManager.GetString("ShareNextStepsSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Planifier.
        /// </summary>
        public static string ShareNextStepsSchedule {
            get {
                return ResourceManager.GetString("ShareNextStepsSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Publier maintenant.
        /// </summary>
        public static string ShareNextStepsShareNow {
            get {
                return ResourceManager.GetString("ShareNextStepsShareNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun planning selectionné.
        /// </summary>
        public static string ShareNoSchedule {
            get {
                return ResourceManager.GetString("ShareNoSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Post as your own....
        /// </summary>
        public static string SharePostAsYourOwnLabel {
            get {
                return ResourceManager.GetString("SharePostAsYourOwnLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aperçu indisponible.
        /// </summary>
        public static string SharePreviewUnavailable {
            get {
                return ResourceManager.GetString("SharePreviewUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Repost on LinkedIn....
        /// </summary>
        public static string ShareRepostLabel {
            get {
                return ResourceManager.GetString("ShareRepostLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sera posté le.
        /// </summary>
        public static string ShareScheduledOnLabel {
            get {
                return ResourceManager.GetString("ShareScheduledOnLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partage sur le réseau.
        /// </summary>
        public static string ShareToNetworkLabel {
            get {
                return ResourceManager.GetString("ShareToNetworkLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Customize the Retweet or delete it....
        /// </summary>
        public static string ShareTwitterCustomizeRetweet {
            get {
                return ResourceManager.GetString("ShareTwitterCustomizeRetweet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Customize the Tweet or delete it....
        /// </summary>
        public static string ShareTwitterCustomizeTweet {
            get {
                return ResourceManager.GetString("ShareTwitterCustomizeTweet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retweeter maintenant.
        /// </summary>
        public static string ShareTwitterRetweetNowButton {
            get {
                return ResourceManager.GetString("ShareTwitterRetweetNowButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tweeter maintenant.
        /// </summary>
        public static string ShareTwitterTweetNowButton {
            get {
                return ResourceManager.GetString("ShareTwitterTweetNowButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec durant l&apos;envoi de l&apos;image.
        /// </summary>
        public static string ShareUgcUploadImageFailed {
            get {
                return ResourceManager.GetString("ShareUgcUploadImageFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partage sur Yammer indisponible.
        /// </summary>
        public static string ShareYammerImpossibleLabel {
            get {
                return ResourceManager.GetString("ShareYammerImpossibleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un commentaire (optionnel)....
        /// </summary>
        public static string SocialShareCommentPlaceholder {
            get {
                return ResourceManager.GetString("SocialShareCommentPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Personnaliser le partage.
        /// </summary>
        public static string SocialShareCustomizeLabel {
            get {
                return ResourceManager.GetString("SocialShareCustomizeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisissez les équipes sur lesquelles partager.
        /// </summary>
        public static string TeamsSelectionateLabel {
            get {
                return ResourceManager.GetString("TeamsSelectionateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Post as your own....
        /// </summary>
        public static string TwitterSharePostAsYourOwnLabel {
            get {
                return ResourceManager.GetString("TwitterSharePostAsYourOwnLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Repost from Twitter....
        /// </summary>
        public static string TwitterShareRepostLabel {
            get {
                return ResourceManager.GetString("TwitterShareRepostLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre commentaire est obligatoire et doit être inseré.
        /// </summary>
        public static string TxtAddMandatoryCommentLabel {
            get {
                return ResourceManager.GetString("TxtAddMandatoryCommentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un tag dans ce post.
        /// </summary>
        public static string TxtAddShareTagLabel {
            get {
                return ResourceManager.GetString("TxtAddShareTagLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajoutée à la file d&apos;attente.
        /// </summary>
        public static string TxtAddToQueueLabel {
            get {
                return ResourceManager.GetString("TxtAddToQueueLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le contenu a été ajouté à la file d&apos;attente de contenu.
        /// </summary>
        public static string TxtAddToQueueToastLabel {
            get {
                return ResourceManager.GetString("TxtAddToQueueToastLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contenu généré par l&apos;IA.
        /// </summary>
        public static string TxtAIContentLabel {
            get {
                return ResourceManager.GetString("TxtAIContentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Replied:.
        /// </summary>
        public static string TxtAnswerLabel {
            get {
                return ResourceManager.GetString("TxtAnswerLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Auteur.
        /// </summary>
        public static string TxtAuthorLabel {
            get {
                return ResourceManager.GetString("TxtAuthorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parcourir....
        /// </summary>
        public static string TxtCmsShareBrowseBtn {
            get {
                return ResourceManager.GetString("TxtCmsShareBrowseBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description.
        /// </summary>
        public static string TxtCmsShareDescriptionLabel {
            get {
                return ResourceManager.GetString("TxtCmsShareDescriptionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Titre (Optionnel).
        /// </summary>
        public static string TxtCmsShareTitleLabel {
            get {
                return ResourceManager.GetString("TxtCmsShareTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire inapproprié. Veulliez recommencer..
        /// </summary>
        public static string TxtCommentIsInappropriate {
            get {
                return ResourceManager.GetString("TxtCommentIsInappropriate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connecter votre compte ....
        /// </summary>
        public static string TxtConnectYourAccount {
            get {
                return ResourceManager.GetString("TxtConnectYourAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connectez &amp; continuez sur Facebook...
        /// </summary>
        public static string TxtContinueOnFacebookLabel {
            get {
                return ResourceManager.GetString("TxtContinueOnFacebookLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Daily limit reached. Please try again tomorrow....
        /// </summary>
        public static string TxtDailyLimitReachedLabel {
            get {
                return ResourceManager.GetString("TxtDailyLimitReachedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Daily limit reached. Please try again tomorrow..
        /// </summary>
        public static string TxtDailyReactionLimitReachedLabel {
            get {
                return ResourceManager.GetString("TxtDailyReactionLimitReachedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Album plein.
        /// </summary>
        public static string TxtDisplayModeAlbumFullLabel {
            get {
                return ResourceManager.GetString("TxtDisplayModeAlbumFullLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Album.
        /// </summary>
        public static string TxtDisplayModeAlbumLabel {
            get {
                return ResourceManager.GetString("TxtDisplayModeAlbumLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Carousel plein (max 10).
        /// </summary>
        public static string TxtDisplayModeCarouselFullLabel {
            get {
                return ResourceManager.GetString("TxtDisplayModeCarouselFullLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Carousel (max 10).
        /// </summary>
        public static string TxtDisplayModeCarouselLabel {
            get {
                return ResourceManager.GetString("TxtDisplayModeCarouselLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En continuant, vous vous engagez à avoir obtenu l&apos;autorisation d&apos;être enregistré en tant qu&apos;utilisateur de l&apos;application et de télécharger la vidéo de l&apos;Instituteur..
        /// </summary>
        public static string TxtDownloadInstagramVideoAgreementLabel {
            get {
                return ResourceManager.GetString("TxtDownloadInstagramVideoAgreementLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à point(s) logué.
        /// </summary>
        public static string TxtEarnedPointLabel {
            get {
                return ResourceManager.GetString("TxtEarnedPointLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à point(s) logués.
        /// </summary>
        public static string TxtEarnedPointsLabel {
            get {
                return ResourceManager.GetString("TxtEarnedPointsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;envoyer le commentaire..
        /// </summary>
        public static string TxtErrorErrorCantSubmit {
            get {
                return ResourceManager.GetString("TxtErrorErrorCantSubmit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        public static string TxtErrorErrorCantSubmitTitle {
            get {
                return ResourceManager.GetString("TxtErrorErrorCantSubmitTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponse.
        /// </summary>
        public static string TxtExternalCommentTitleView {
            get {
                return ResourceManager.GetString("TxtExternalCommentTitleView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez patienter pendant le téléchargement. Une fois la vidéo téléchargée, vous serez redirigé vers votre profil, où vous pourrez la trouver..
        /// </summary>
        public static string TxtInstagramDownloadingVideoLabel {
            get {
                return ResourceManager.GetString("TxtInstagramDownloadingVideoLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Télécharger la vidéo.
        /// </summary>
        public static string TxtInstagramDownloadVideoButtonLabel {
            get {
                return ResourceManager.GetString("TxtInstagramDownloadVideoButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string TxtInstagramDownloadVideoCancelLabel {
            get {
                return ResourceManager.GetString("TxtInstagramDownloadVideoCancelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez installer l&apos;application pour partage.
        /// </summary>
        public static string TxtNeedsInstallAppLabel {
            get {
                return ResourceManager.GetString("TxtNeedsInstallAppLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez installer Facebook pour partager sur ce réseau social.
        /// </summary>
        public static string TxtNeedsInstallFacebookLabel {
            get {
                return ResourceManager.GetString("TxtNeedsInstallFacebookLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chatbots.
        /// </summary>
        public static string TxtRecentsChatLabel {
            get {
                return ResourceManager.GetString("TxtRecentsChatLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre post a été annulé.
        /// </summary>
        public static string TxtScheduleCanceledToastLabel {
            get {
                return ResourceManager.GetString("TxtScheduleCanceledToastLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre post a été partagé avec succès.
        /// </summary>
        public static string TxtScheduleDoneToastLabel {
            get {
                return ResourceManager.GetString("TxtScheduleDoneToastLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre post a été planifié.
        /// </summary>
        public static string TxtScheduleInProgressToastLabel {
            get {
                return ResourceManager.GetString("TxtScheduleInProgressToastLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à See all replies.
        /// </summary>
        public static string TxtSeeRepliesLabel {
            get {
                return ResourceManager.GetString("TxtSeeRepliesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir un channel.
        /// </summary>
        public static string TxtSelectNetworkTitle {
            get {
                return ResourceManager.GetString("TxtSelectNetworkTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre post a été partagé avec succès.
        /// </summary>
        public static string TxtShareDoneToastLabel {
            get {
                return ResourceManager.GetString("TxtShareDoneToastLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre post est en cours de partage.
        /// </summary>
        public static string TxtShareInProgressToastLabel {
            get {
                return ResourceManager.GetString("TxtShareInProgressToastLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuer sur instagram.
        /// </summary>
        public static string TxtShareInstaContinueButton {
            get {
                return ResourceManager.GetString("TxtShareInstaContinueButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre post sera téléchargé dans votre galerie et ouvert sur instagram.
        /// </summary>
        public static string TxtShareInstaDescription1 {
            get {
                return ResourceManager.GetString("TxtShareInstaDescription1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisissez le commentaire dans votre galerie pour le publier.
        /// </summary>
        public static string TxtShareInstaDescription2 {
            get {
                return ResourceManager.GetString("TxtShareInstaDescription2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ne plus afficher.
        /// </summary>
        public static string TxtShareInstaDontShowCheckLabel {
            get {
                return ResourceManager.GetString("TxtShareInstaDontShowCheckLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partage sur Instagram....
        /// </summary>
        public static string TxtShareInstaTitle {
            get {
                return ResourceManager.GetString("TxtShareInstaTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No internet connection..
        /// </summary>
        public static string TxtShareUnknownErrorLabel {
            get {
                return ResourceManager.GetString("TxtShareUnknownErrorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cancel.
        /// </summary>
        public static string TxtSocialReconnectCancelButtonLabel {
            get {
                return ResourceManager.GetString("TxtSocialReconnectCancelButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion annulée.
        /// </summary>
        public static string TxtSocialReconnectCancelledLabel {
            get {
                return ResourceManager.GetString("TxtSocialReconnectCancelledLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reconnect now.
        /// </summary>
        public static string TxtSocialReconnectConfirmButtonLabel {
            get {
                return ResourceManager.GetString("TxtSocialReconnectConfirmButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à
        ///A new version of the social app allows for your content to be tagged more on social networks. Please reconnect your {0} account..
        /// </summary>
        public static string TxtSocialReconnectLabel {
            get {
                return ResourceManager.GetString("TxtSocialReconnectLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion expirée.
        /// </summary>
        public static string TxtSocialReconnectTitle {
            get {
                return ResourceManager.GetString("TxtSocialReconnectTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à
        ///Please note that your Twitter account is not up to date and might lead to problems when sharing on your account. We’re currently working on it so it might take a few more days. We’ll keep you informed..
        /// </summary>
        public static string TxtSocialReconnectTwitterV1Label {
            get {
                return ResourceManager.GetString("TxtSocialReconnectTwitterV1Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Twitter account not up to date.
        /// </summary>
        public static string TxtSocialReconnectTwitterV1Title {
            get {
                return ResourceManager.GetString("TxtSocialReconnectTwitterV1Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Équipes.
        /// </summary>
        public static string TxtTeamsTeamsLabel {
            get {
                return ResourceManager.GetString("TxtTeamsTeamsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ton.
        /// </summary>
        public static string TxtToneLabel {
            get {
                return ResourceManager.GetString("TxtToneLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cancel share.
        /// </summary>
        public static string TxtWorkerVideoShareCancelLabel {
            get {
                return ResourceManager.GetString("TxtWorkerVideoShareCancelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uploaded...
        /// </summary>
        public static string TxtWorkerVideoShareStateIndexingLabel {
            get {
                return ResourceManager.GetString("TxtWorkerVideoShareStateIndexingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Planned to share...
        /// </summary>
        public static string TxtWorkerVideoShareStatePlannedLabel {
            get {
                return ResourceManager.GetString("TxtWorkerVideoShareStatePlannedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uploading...
        /// </summary>
        public static string TxtWorkerVideoShareStateUploadingLabel {
            get {
                return ResourceManager.GetString("TxtWorkerVideoShareStateUploadingLabel", resourceCulture);
            }
        }
    }
}
