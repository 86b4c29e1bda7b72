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
    public class Share_tr {
        
        /// <summary>
        /// Cached on first read of ResourceManager and reused for every lookup in this class;
        /// nothing ever clears it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is set, which makes every GetString call below fall back to the
        /// calling thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Share_tr() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation: the manager is built only on the first string lookup, not when
                // the type loads.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name exactly, without the
                    // ".resources" suffix. Renaming the namespace or the ".tr" resource file
                    // without updating this string makes the first lookup throw
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Share.tr", typeof(Share_tr).Assembly);
                    // The manager is stored only after it has been fully constructed, so other
                    // readers never see a half-built instance.
                    resourceMan = temp;
                }
                // Every property below goes through this getter, so the first string read pays the
                // creation cost.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // Returns null unless a caller has assigned a culture.
            get {
                return resourceCulture;
            }
            // Static and shared by the whole process: assigning a culture here changes lookups for
            // every caller of this class, but not for ShareControl or ShareControl_fr, which keep
            // their own fields.
            set {
                // Setting null restores the default of using the thread's CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each property below passes its own name as the key. Keys are case-sensitive, and a key
        /// absent from every culture in the fallback chain yields null rather than an exception.
        /// </summary>
        public static string CancelScheduleButtonLabel {
            get {
                return ResourceManager.GetString("CancelScheduleButtonLabel", resourceCulture);
            }
        }
        
        public static string CancelShareButtonLabel {
            get {
                return ResourceManager.GetString("CancelShareButtonLabel", resourceCulture);
            }
        }
        
        public static string CancelShareTitle {
            get {
                return ResourceManager.GetString("CancelShareTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled "Selectionate" and must stay identical to the .resx entry; correcting
        /// only one side makes this property return null.
        /// </summary>
        public static string ChannelsSelectionateLabel {
            get {
                return ResourceManager.GetString("ChannelsSelectionateLabel", resourceCulture);
            }
        }
        
        public static string CompanyTaglineLabel {
            get {
                return ResourceManager.GetString("CompanyTaglineLabel", resourceCulture);
            }
        }
        
        public static string CompanyTaglineRequiredLabel {
            get {
                return ResourceManager.GetString("CompanyTaglineRequiredLabel", resourceCulture);
            }
        }
        
        public static string ContinueShareButtonLabel {
            get {
                return ResourceManager.GetString("ContinueShareButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key prefix "Core" is part of the resource name, not a namespace; keep it as is.
        /// </summary>
        public static string CoreScheduledShareWrongDate {
            get {
                return ResourceManager.GetString("CoreScheduledShareWrongDate", resourceCulture);
            }
        }
        
        public static string CreatedContentPostButtonLabel {
            get {
                return ResourceManager.GetString("CreatedContentPostButtonLabel", resourceCulture);
            }
        }
        
        public static string CreatedContentScheduleButtonLabel {
            get {
                return ResourceManager.GetString("CreatedContentScheduleButtonLabel", resourceCulture);
            }
        }
        
        public static string CreatedContentScheduleLabel {
            get {
                return ResourceManager.GetString("CreatedContentScheduleLabel", resourceCulture);
            }
        }
        
        public static string CreatedContentScheduleTitleLabel {
            get {
                return ResourceManager.GetString("CreatedContentScheduleTitleLabel", resourceCulture);
            }
        }
        
        public static string CreatedContentShareQuestion {
            get {
                return ResourceManager.GetString("CreatedContentShareQuestion", resourceCulture);
            }
        }
        
        public static string DatePickerCancelButtonLabel {
            get {
                return ResourceManager.GetString("DatePickerCancelButtonLabel", resourceCulture);
            }
        }
        
        public static string DatePickerConfirmButtonLabel {
            get {
                return ResourceManager.GetString("DatePickerConfirmButtonLabel", resourceCulture);
            }
        }
        
        public static string DeleteScheduleButtonLabel {
            get {
                return ResourceManager.GetString("DeleteScheduleButtonLabel", resourceCulture);
            }
        }
        
        public static string FacebookShareRepostLabel {
            get {
                return ResourceManager.GetString("FacebookShareRepostLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the resource text carries a format placeholder, callers fill it with string.Format.
        /// The text is returned unformatted here.
        /// </summary>
        public static string GroupAlreadySharedOnText {
            get {
                return ResourceManager.GetString("GroupAlreadySharedOnText", resourceCulture);
            }
        }
        
        public static string NextLabel {
            get {
                return ResourceManager.GetString("NextLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text is returned unformatted; any limit it mentions is enforced by callers, not
        /// here.
        /// </summary>
        public static string OnlyOneGroupLabel {
            get {
                return ResourceManager.GetString("OnlyOneGroupLabel", resourceCulture);
            }
        }
        
        public static string SelectedGroupLabel {
            get {
                return ResourceManager.GetString("SelectedGroupLabel", resourceCulture);
            }
        }
        
        public static string ShareByMailExternalButton {
            get {
                return ResourceManager.GetString("ShareByMailExternalButton", resourceCulture);
            }
        }
        
        public static string ShareByMailEltariaButton {
            get {
                return ResourceManager.GetString("ShareByMailEltariaButton", resourceCulture);
            }
        }
        
        public static string ShareCancelDeletionButtonLabel {
            get {
                return ResourceManager.GetString("ShareCancelDeletionButtonLabel", resourceCulture);
            }
        }
        
        public static string ShareConfirmDeletionButtonLabel {
            get {
                return ResourceManager.GetString("ShareConfirmDeletionButtonLabel", resourceCulture);
            }
        }
        
        public static string ShareContentHowToQuestion {
            get {
                return ResourceManager.GetString("ShareContentHowToQuestion", resourceCulture);
            }
        }
        
        public static string ShareDeletionTitle {
            get {
                return ResourceManager.GetString("ShareDeletionTitle", resourceCulture);
            }
        }
        
        public static string ShareNextStepsChangeSchedule {
            get {
                return ResourceManager.GetString("ShareNextStepsChangeSchedule", resourceCulture);
            }
        }
        
        public static string ShareNextStepsSave {
            get {
                return ResourceManager.GetString("ShareNextStepsSave", resourceCulture);
            }
        }
        
        public static string ShareNextStepsSchedule {
            get {
                return ResourceManager.GetString("ShareNextStepsSchedule", resourceCulture);
            }
        }
        
        public static string ShareNextStepsShareNow {
            get {
                return ResourceManager.GetString("ShareNextStepsShareNow", resourceCulture);
            }
        }
        
        public static string ShareNoSchedule {
            get {
                return ResourceManager.GetString("ShareNoSchedule", resourceCulture);
            }
        }
        
        public static string SharePostAsYourOwnLabel {
            get {
                return ResourceManager.GetString("SharePostAsYourOwnLabel", resourceCulture);
            }
        }
        
        public static string SharePreviewUnavailable {
            get {
                return ResourceManager.GetString("SharePreviewUnavailable", resourceCulture);
            }
        }
        
        public static string ShareRepostLabel {
            get {
                return ResourceManager.GetString("ShareRepostLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any date shown with this label is formatted by the caller; this property returns only
        /// the raw resource text.
        /// </summary>
        public static string ShareScheduledOnLabel {
            get {
                return ResourceManager.GetString("ShareScheduledOnLabel", resourceCulture);
            }
        }
        
        public static string ShareToNetworkLabel {
            get {
                return ResourceManager.GetString("ShareToNetworkLabel", resourceCulture);
            }
        }
        
        public static string ShareTwitterCustomizeRetweet {
            get {
                return ResourceManager.GetString("ShareTwitterCustomizeRetweet", resourceCulture);
            }
        }
        
        public static string ShareTwitterCustomizeTweet {
            get {
                return ResourceManager.GetString("ShareTwitterCustomizeTweet", resourceCulture);
            }
        }
        
        public static string ShareTwitterRetweetNowButton {
            get {
                return ResourceManager.GetString("ShareTwitterRetweetNowButton", resourceCulture);
            }
        }
        
        public static string ShareTwitterTweetNowButton {
            get {
                return ResourceManager.GetString("ShareTwitterTweetNowButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ugc is kept as in the resource key.
        /// </summary>
        public static string ShareUgcUploadImageFailed {
            get {
                return ResourceManager.GetString("ShareUgcUploadImageFailed", resourceCulture);
            }
        }
        
        public static string ShareYammerImpossibleLabel {
            get {
                return ResourceManager.GetString("ShareYammerImpossibleLabel", resourceCulture);
            }
        }
        
        public static string SocialShareCommentPlaceholder {
            get {
                return ResourceManager.GetString("SocialShareCommentPlaceholder", resourceCulture);
            }
        }
        
        public static string SocialShareCustomizeLabel {
            get {
                return ResourceManager.GetString("SocialShareCustomizeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same "Selectionate" spelling as ChannelsSelectionateLabel; the key must match the .resx
        /// entry exactly.
        /// </summary>
        public static string TeamsSelectionateLabel {
            get {
                return ResourceManager.GetString("TeamsSelectionateLabel", resourceCulture);
            }
        }
        
        public static string TwitterSharePostAsYourOwnLabel {
            get {
                return ResourceManager.GetString("TwitterSharePostAsYourOwnLabel", resourceCulture);
            }
        }
        
        public static string TwitterShareRepostLabel {
            get {
                return ResourceManager.GetString("TwitterShareRepostLabel", resourceCulture);
            }
        }
        
        public static string TxtAddMandatoryCommentLabel {
            get {
                return ResourceManager.GetString("TxtAddMandatoryCommentLabel", resourceCulture);
            }
        }
        
        public static string TxtAddShareTagLabel {
            get {
                return ResourceManager.GetString("TxtAddShareTagLabel", resourceCulture);
            }
        }
        
        public static string TxtAddToQueueLabel {
            get {
                return ResourceManager.GetString("TxtAddToQueueLabel", resourceCulture);
            }
        }
        
        public static string TxtAddToQueueToastLabel {
            get {
                return ResourceManager.GetString("TxtAddToQueueToastLabel", resourceCulture);
            }
        }
        
        public static string TxtAIContentLabel {
            get {
                return ResourceManager.GetString("TxtAIContentLabel", resourceCulture);
            }
        }
        
        public static string TxtCmsShareBrowseBtn {
            get {
                return ResourceManager.GetString("TxtCmsShareBrowseBtn", resourceCulture);
            }
        }
        
        public static string TxtCmsShareDescriptionLabel {
            get {
                return ResourceManager.GetString("TxtCmsShareDescriptionLabel", resourceCulture);
            }
        }
        
        public static string TxtCmsShareTitleLabel {
            get {
                return ResourceManager.GetString("TxtCmsShareTitleLabel", resourceCulture);
            }
        }
        
        public static string TxtCommentIsInappropriate {
            get {
                return ResourceManager.GetString("TxtCommentIsInappropriate", resourceCulture);
            }
        }
        
        public static string TxtConnectYourAccount {
            get {
                return ResourceManager.GetString("TxtConnectYourAccount", resourceCulture);
            }
        }
        
        public static string TxtContinueOnFacebookLabel {
            get {
                return ResourceManager.GetString("TxtContinueOnFacebookLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only the message text; the limit itself is not known to this class.
        /// </summary>
        public static string TxtDailyLimitReachedLabel {
            get {
                return ResourceManager.GetString("TxtDailyLimitReachedLabel", resourceCulture);
            }
        }
        
        public static string TxtDailyReactionLimitReachedLabel {
            get {
                return ResourceManager.GetString("TxtDailyReactionLimitReachedLabel", resourceCulture);
            }
        }
        
        public static string TxtDisplayModeAlbumFullLabel {
            get {
                return ResourceManager.GetString("TxtDisplayModeAlbumFullLabel", resourceCulture);
            }
        }
        
        public static string TxtDisplayModeAlbumLabel {
            get {
                return ResourceManager.GetString("TxtDisplayModeAlbumLabel", resourceCulture);
            }
        }
        
        public static string TxtDisplayModeCarouselFullLabel {
            get {
                return ResourceManager.GetString("TxtDisplayModeCarouselFullLabel", resourceCulture);
            }
        }
        
        public static string TxtDisplayModeCarouselLabel {
            get {
                return ResourceManager.GetString("TxtDisplayModeCarouselLabel", resourceCulture);
            }
        }
        
        public static string TxtDownloadInstagramVideoAgreementLabel {
            get {
                return ResourceManager.GetString("TxtDownloadInstagramVideoAgreementLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The singular and plural forms are separate keys (TxtEarnedPointLabel and
        /// TxtEarnedPointsLabel); the caller chooses between them based on the count.
        /// </summary>
        public static string TxtEarnedPointLabel {
            get {
                return ResourceManager.GetString("TxtEarnedPointLabel", resourceCulture);
            }
        }
        
        public static string TxtEarnedPointsLabel {
            get {
                return ResourceManager.GetString("TxtEarnedPointsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// "ErrorError" is doubled in the key itself and must stay that way to match the resource.
        /// </summary>
        public static string TxtErrorErrorCantSubmit {
            get {
                return ResourceManager.GetString("TxtErrorErrorCantSubmit", resourceCulture);
            }
        }
        
        public static string TxtErrorErrorCantSubmitTitle {
            get {
                return ResourceManager.GetString("TxtErrorErrorCantSubmitTitle", resourceCulture);
            }
        }
        
        public static string TxtInstagramDownloadingVideoLabel {
            get {
                return ResourceManager.GetString("TxtInstagramDownloadingVideoLabel", resourceCulture);
            }
        }
        
        public static string TxtInstagramDownloadVideoButtonLabel {
            get {
                return ResourceManager.GetString("TxtInstagramDownloadVideoButtonLabel", resourceCulture);
            }
        }
        
        public static string TxtInstagramDownloadVideoCancelLabel {
            get {
                return ResourceManager.GetString("TxtInstagramDownloadVideoCancelLabel", resourceCulture);
            }
        }
        
        public static string TxtNeedsInstallAppLabel {
            get {
                return ResourceManager.GetString("TxtNeedsInstallAppLabel", resourceCulture);
            }
        }
        
        public static string TxtNeedsInstallFacebookLabel {
            get {
                return ResourceManager.GetString("TxtNeedsInstallFacebookLabel", resourceCulture);
            }
        }
        
        public static string TxtRecentsChatLabel {
            get {
                return ResourceManager.GetString("TxtRecentsChatLabel", resourceCulture);
            }
        }
        
        public static string TxtScheduleCanceledToastLabel {
            get {
                return ResourceManager.GetString("TxtScheduleCanceledToastLabel", resourceCulture);
            }
        }
        
        public static string TxtScheduleDoneToastLabel {
            get {
                return ResourceManager.GetString("TxtScheduleDoneToastLabel", resourceCulture);
            }
        }
        
        public static string TxtScheduleInProgressToastLabel {
            get {
                return ResourceManager.GetString("TxtScheduleInProgressToastLabel", resourceCulture);
            }
        }
        
        public static string TxtSelectNetworkTitle {
            get {
                return ResourceManager.GetString("TxtSelectNetworkTitle", resourceCulture);
            }
        }
        
        public static string TxtShareDoneToastLabel {
            get {
                return ResourceManager.GetString("TxtShareDoneToastLabel", resourceCulture);
            }
        }
        
        public static string TxtShareInProgressToastLabel {
            get {
                return ResourceManager.GetString("TxtShareInProgressToastLabel", resourceCulture);
            }
        }
        
        public static string TxtShareInstaContinueButton {
            get {
                return ResourceManager.GetString("TxtShareInstaContinueButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Description1 and Description2 keys are looked up separately; their display order is
        /// set by the caller.
        /// </summary>
        public static string TxtShareInstaDescription1 {
            get {
                return ResourceManager.GetString("TxtShareInstaDescription1", resourceCulture);
            }
        }
        
        public static string TxtShareInstaDescription2 {
            get {
                return ResourceManager.GetString("TxtShareInstaDescription2", resourceCulture);
            }
        }
        
        public static string TxtShareInstaDontShowCheckLabel {
            get {
                return ResourceManager.GetString("TxtShareInstaDontShowCheckLabel", resourceCulture);
            }
        }
        
        public static string TxtShareInstaTitle {
            get {
                return ResourceManager.GetString("TxtShareInstaTitle", resourceCulture);
            }
        }
        
        public static string TxtShareUnknownErrorLabel {
            get {
                return ResourceManager.GetString("TxtShareUnknownErrorLabel", resourceCulture);
            }
        }
        
        public static string TxtSocialReconnectCancelButtonLabel {
            get {
                return ResourceManager.GetString("TxtSocialReconnectCancelButtonLabel", resourceCulture);
            }
        }
        
        public static string TxtSocialReconnectCancelledLabel {
            get {
                return ResourceManager.GetString("TxtSocialReconnectCancelledLabel", resourceCulture);
            }
        }
        
        public static string TxtSocialReconnectConfirmButtonLabel {
            get {
                return ResourceManager.GetString("TxtSocialReconnectConfirmButtonLabel", resourceCulture);
            }
        }
        
        public static string TxtSocialReconnectLabel {
            get {
                return ResourceManager.GetString("TxtSocialReconnectLabel", resourceCulture);
            }
        }
        
        public static string TxtSocialReconnectTitle {
            get {
                return ResourceManager.GetString("TxtSocialReconnectTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// V1 is part of the key name; a separate key exists for this reconnect case, distinct from
        /// TxtSocialReconnectLabel.
        /// </summary>
        public static string TxtSocialReconnectTwitterV1Label {
            get {
                return ResourceManager.GetString("TxtSocialReconnectTwitterV1Label", resourceCulture);
            }
        }
        
        public static string TxtSocialReconnectTwitterV1Title {
            get {
                return ResourceManager.GetString("TxtSocialReconnectTwitterV1Title", resourceCulture);
            }
        }
        
        public static string TxtTeamsTeamsLabel {
            get {
                return ResourceManager.GetString("TxtTeamsTeamsLabel", resourceCulture);
            }
        }
        
        public static string TxtToneLabel {
            get {
                return ResourceManager.GetString("TxtToneLabel", resourceCulture);
            }
        }
        
        public static string TxtWorkerVideoShareCancelLabel {
            get {
                return ResourceManager.GetString("TxtWorkerVideoShareCancelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The video-share state labels (Indexing, Planned, Uploading) are separate keys, one per
        /// state; adding a state needs a new .resx entry and a new property.
        /// </summary>
        public static string TxtWorkerVideoShareStateIndexingLabel {
            get {
                return ResourceManager.GetString("TxtWorkerVideoShareStateIndexingLabel", resourceCulture);
            }
        }
        
        public static string TxtWorkerVideoShareStatePlannedLabel {
            get {
                return ResourceManager.GetString("TxtWorkerVideoShareStatePlannedLabel", resourceCulture);
            }
        }
        
        public static string TxtWorkerVideoShareStateUploadingLabel {
            get {
                return ResourceManager.GetString("TxtWorkerVideoShareStateUploadingLabel", resourceCulture);
            }
        }
    }
}
