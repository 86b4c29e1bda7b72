namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    /// Every public property is a read-only lookup whose key string must match an entry name in the
    /// resource file exactly, including case. The property name itself plays no part in the lookup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Share {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The attribute silences the analyzer warning about the constructor, which the shown code
        /// never calls.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Share() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This lazy initialisation takes no lock. Two threads may each build a manager,
                // and the last assignment wins. Both instances read the same embedded resources,
                // so callers see the same strings either way.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the root namespace plus the resource file's path
                    // and name without extension or culture suffix. If it doesn't match,
                    // construction still succeeds, but every GetString call throws
                    // MissingManifestResourceException the first time it runs, not here.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Share", typeof(Share).Assembly);
                    // Going through a local keeps other readers from ever seeing a half-built
                    // reference. The field is assigned only once the constructor has returned.
                    resourceMan = temp;
                }
                // After the first call this always returns the same cached manager. The manager
                // also caches the resource sets it has loaded per culture, so repeated lookups
                // don't reread the assembly.
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null until a value is assigned. Callers that need the effective language
                // should read CultureInfo.CurrentUICulture in that case.
                return resourceCulture;
            }
            set {
                // This is one static value for the whole process, shared by every thread. Setting
                // it changes the language of all strings read afterwards, not just those on the
                // caller's screen. Assigning null goes back to following each thread's
                // CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        public static string CancelScheduleButtonLabel {
            get {
                // Every accessor passes resourceCulture, which is null unless Culture was set.
                // With null, the lookup uses the calling thread's CurrentUICulture at the moment
                // the property is read. A string read once and stored will not follow a later
                // language change.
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
        /// The key is spelled "ChannelsSelectionateLabel" in the resource file as well. Correcting
        /// the spelling here alone would make the lookup return null.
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
        /// This key follows the same spelling as ChannelsSelectionateLabel and must be changed in
        /// both places together.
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
        
        /// <summary>
        /// This toast text is a separate entry from TxtAddToQueueLabel, so each can be translated
        /// on its own.
        /// </summary>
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
        
        public static string TxtAnswerLabel {
            get {
                return ResourceManager.GetString("TxtAnswerLabel", resourceCulture);
            }
        }
        
        public static string TxtAuthorLabel {
            get {
                return ResourceManager.GetString("TxtAuthorLabel", resourceCulture);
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
        
        /// <summary>
        /// Each display mode has a short and a "Full" variant under separate keys. Adding a mode
        /// means adding both entries in every culture file.
        /// </summary>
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
        /// This is the singular form, paired with TxtEarnedPointsLabel. The caller picks between
        /// them by count, since a single resource string carries no plural rules.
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
        /// The doubled "Error" is part of the stored key. The property and the entry name have to
        /// stay identical.
        /// </summary>
        public static string TxtErrorErrorCantSubmit {
            get {
                return ResourceManager.GetString("TxtErrorErrorCantSubmit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the title that goes with TxtErrorErrorCantSubmit. The two keys are separate
        /// entries and each needs a translation in every culture.
        /// </summary>
        public static string TxtErrorErrorCantSubmitTitle {
            get {
                return ResourceManager.GetString("TxtErrorErrorCantSubmitTitle", resourceCulture);
            }
        }
        
        public static string TxtExternalCommentsNoComments {
            get {
                return ResourceManager.GetString("TxtExternalCommentsNoComments", resourceCulture);
            }
        }
        
        public static string TxtExternalCommentsNoSubcomments {
            get {
                return ResourceManager.GetString("TxtExternalCommentsNoSubcomments", resourceCulture);
            }
        }
        
        public static string TxtExternalCommentTitleView {
            get {
                return ResourceManager.GetString("TxtExternalCommentTitleView", resourceCulture);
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
        
        public static string TxtSeeRepliesLabel {
            get {
                return ResourceManager.GetString("TxtSeeRepliesLabel", resourceCulture);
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
        /// This description and TxtShareInstaDescription2 are separate entries, so translators see
        /// them apart. Their order on screen is set by the caller, not here.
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
        /// The V1 title and label are separate from the general reconnect texts. Changing
        /// TxtSocialReconnectTitle or TxtSocialReconnectLabel does not affect them.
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
        /// Indexing, Planned and Uploading are one key per video-share state. A new state needs its
        /// own key and property, because nothing here maps a state value to a key.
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
