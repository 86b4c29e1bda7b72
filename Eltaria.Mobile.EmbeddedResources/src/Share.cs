/*
 * Maps each share-screen text to a static string property. A getter passes its own name to
 * GetString, which asks the Strings.Share resource class's ResourceManager for that key in the
 * caller's current UI culture. The class holds no state of its own. The only things shared between
 * calls are that ResourceManager and the ambient CultureInfo.CurrentUICulture, which is per
 * thread, so two threads with different cultures can read different languages from the same
 * property. No call order is needed, and properties can be read in any sequence.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Globalization;
using System.Resources;

namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Exposes the share-screen texts, looked up on every read in the culture that is current at
    /// that moment. Nothing is cached, so a culture change shows up on the next property read
    /// without rebuilding this class. Each property's own name is its resource key, through nameof.
    /// Renaming a property therefore renames the key it asks for, and the matching entry in the
    /// resource file must be renamed with it.
    /// </summary>
    public static class Share
    {
        /// <summary>
        /// Looks up one key in the Share resource table for CultureInfo.CurrentUICulture.
        /// ResourceManager falls back from a specific culture to its parent culture and then to the
        /// neutral resources when an entry is absent. If no level holds the key, GetString returns
        /// null. The trailing ! only silences the nullable warning; it does not turn null into a
        /// string.
        /// </summary>
        static string GetString(string value)
        {
            // This is written as Strings.Share rather than Share. Inside this class, the bare name
            // Share would mean this class, which has no ResourceManager.
            return Strings.Share.ResourceManager.GetString(value, CultureInfo.CurrentUICulture)!;
        }

        /// <summary>
        /// The Twitter-specific and generic repost texts are separate keys, so a translation
        /// missing for one does not fall back to the other. The only fallback is ResourceManager's
        /// own walk up the culture chain for the same key.
        /// </summary>
        public static string TwitterShareRepostLabel { get { return GetString(nameof(TwitterShareRepostLabel)); } }

        public static string ShareRepostLabel { get { return GetString(nameof(ShareRepostLabel)); } }

        public static string TwitterSharePostAsYourOwnLabel { get { return GetString(nameof(TwitterSharePostAsYourOwnLabel)); } }

        /// <summary>
        /// The Tweet and Retweet variants here and in the two button labels below are four
        /// independent keys. A caller choosing between them must read the matching pair, since
        /// nothing here links a customize text to its button.
        /// </summary>
        public static string ShareTwitterCustomizeTweet { get { return GetString(nameof(ShareTwitterCustomizeTweet)); } }

        public static string ShareTwitterCustomizeRetweet { get { return GetString(nameof(ShareTwitterCustomizeRetweet)); } }

        public static string ShareTwitterTweetNowButton { get { return GetString(nameof(ShareTwitterTweetNowButton)); } }

        public static string ShareTwitterRetweetNowButton { get { return GetString(nameof(ShareTwitterRetweetNowButton)); } }

        public static string SharePostAsYourOwnLabel { get { return GetString(nameof(SharePostAsYourOwnLabel)); } }

        public static string SocialShareCustomizeLabel { get { return GetString(nameof(SocialShareCustomizeLabel)); } }

        /// <summary>
        /// The ShareNextSteps keys are spread through this class rather than grouped. Their order
        /// in the file has no effect, because each getter resolves only its own key on each read.
        /// </summary>
        public static string ShareNextStepsShareNow { get { return GetString(nameof(ShareNextStepsShareNow)); } }

        public static string FacebookShareRepostLabel { get { return GetString(nameof(FacebookShareRepostLabel)); } }

        /// <summary>
        /// Cancel and delete for a schedule are two distinct keys, as are the cancel-share and
        /// continue-share labels further down.
        /// </summary>
        public static string CancelScheduleButtonLabel { get { return GetString(nameof(CancelScheduleButtonLabel)); } }

        public static string CreatedContentPostButtonLabel { get { return GetString(nameof(CreatedContentPostButtonLabel)); } }

        /// <summary>
        /// The Txt prefix is part of the key, and this class mixes prefixed and unprefixed names.
        /// ResourceManager compares names case-sensitively by default, so the key should match the
        /// entry character for character.
        /// </summary>
        public static string TxtSelectNetworkTitle { get { return GetString(nameof(TxtSelectNetworkTitle)); } }

        /// <summary>
        /// The singular and plural texts are two separate keys. This class does no counting or
        /// choosing, so the caller picks one of them.
        /// </summary>
        public static string TxtEarnedPointLabel { get { return GetString(nameof(TxtEarnedPointLabel)); } }

        public static string TxtEarnedPointsLabel { get { return GetString(nameof(TxtEarnedPointsLabel)); } }

        /// <summary>
        /// The general and reaction daily-limit texts are separate entries, and this class does not
        /// decide which limit was reached.
        /// </summary>
        public static string TxtDailyLimitReachedLabel { get { return GetString(nameof(TxtDailyLimitReachedLabel)); } }

        public static string TxtDailyReactionLimitReachedLabel { get { return GetString(nameof(TxtDailyReactionLimitReachedLabel)); } }

        public static string TxtSocialReconnectTitle { get { return GetString(nameof(TxtSocialReconnectTitle)); } }

        /// <summary>
        /// The title and body of the reconnect prompt come from two separate calls, so a culture
        /// change between the two reads could mix languages within one prompt.
        /// </summary>
        public static string TxtSocialReconnectLabel { get { return GetString(nameof(TxtSocialReconnectLabel)); } }

        /// <summary>
        /// This is its own key, separate from TxtSocialReconnectTitle and TxtSocialReconnectLabel.
        /// Each of these pairs can therefore be translated differently.
        /// </summary>
        public static string TxtSocialReconnectTwitterV1Title { get { return GetString(nameof(TxtSocialReconnectTwitterV1Title)); } }

        public static string TxtSocialReconnectTwitterV1Label { get { return GetString(nameof(TxtSocialReconnectTwitterV1Label)); } }

        /// <summary>
        /// The confirm and cancel button texts are separate keys from the reconnect cancelled
        /// message later in this class.
        /// </summary>
        public static string TxtSocialReconnectConfirmButtonLabel { get { return GetString(nameof(TxtSocialReconnectConfirmButtonLabel)); } }

        public static string TxtSocialReconnectCancelButtonLabel { get { return GetString(nameof(TxtSocialReconnectCancelButtonLabel)); } }

        public static string TxtCommentIsInappropriate { get { return GetString(nameof(TxtCommentIsInappropriate)); } }

        public static string CompanyTaglineLabel { get { return GetString(nameof(CompanyTaglineLabel)); } }

        public static string CompanyTaglineRequiredLabel { get { return GetString(nameof(CompanyTaglineRequiredLabel)); } }

        /// <summary>
        /// The Core prefix does not route this to another table; like every key here, it is read
        /// from Strings.Share.
        /// </summary>
        public static string CoreScheduledShareWrongDate { get { return GetString(nameof(CoreScheduledShareWrongDate)); } }

        public static string CreatedContentScheduleButtonLabel { get { return GetString(nameof(CreatedContentScheduleButtonLabel)); } }

        public static string ShareScheduledOnLabel { get { return GetString(nameof(ShareScheduledOnLabel)); } }

        public static string ShareToNetworkLabel { get { return GetString(nameof(ShareToNetworkLabel)); } }

        /// <summary>
        /// The placeholder is a plain lookup like the rest. GetString returns the stored text as
        /// is, so any formatting it needs happens in the caller.
        /// </summary>
        public static string SocialShareCommentPlaceholder { get { return GetString(nameof(SocialShareCommentPlaceholder)); } }

        public static string ShareNoSchedule { get { return GetString(nameof(ShareNoSchedule)); } }

        /// <summary>
        /// A same-named entry in another resource table does not satisfy this lookup. ShareControl
        /// and Ugc each query their own table, and Ugc reads Submit, where the next-button text is
        /// a different key.
        /// </summary>
        public static string NextLabel { get { return GetString(nameof(NextLabel)); } }

        public static string CancelShareButtonLabel { get { return GetString(nameof(CancelShareButtonLabel)); } }

        public static string DeleteScheduleButtonLabel { get { return GetString(nameof(DeleteScheduleButtonLabel)); } }

        public static string SelectedGroupLabel { get { return GetString(nameof(SelectedGroupLabel)); } }

        public static string GroupAlreadySharedOnText { get { return GetString(nameof(GroupAlreadySharedOnText)); } }

        public static string ShareYammerImpossibleLabel { get { return GetString(nameof(ShareYammerImpossibleLabel)); } }

        public static string OnlyOneGroupLabel { get { return GetString(nameof(OnlyOneGroupLabel)); } }

        /// <summary>
        /// CancelShareTitle here and TxtCancelShareTitle in Ugc differ in both key and table, so
        /// editing one translation leaves the other unchanged.
        /// </summary>
        public static string CancelShareTitle { get { return GetString(nameof(CancelShareTitle)); } }

        public static string ContinueShareButtonLabel { get { return GetString(nameof(ContinueShareButtonLabel)); } }

        public static string CreatedContentScheduleTitleLabel { get { return GetString(nameof(CreatedContentScheduleTitleLabel)); } }

        public static string CreatedContentScheduleLabel { get { return GetString(nameof(CreatedContentScheduleLabel)); } }

        public static string ShareNextStepsChangeSchedule { get { return GetString(nameof(ShareNextStepsChangeSchedule)); } }

        public static string ShareNextStepsSchedule { get { return GetString(nameof(ShareNextStepsSchedule)); } }

        public static string CreatedContentShareQuestion { get { return GetString(nameof(CreatedContentShareQuestion)); } }

        public static string ShareContentHowToQuestion { get { return GetString(nameof(ShareContentHowToQuestion)); } }

        public static string ShareNextStepsSave { get { return GetString(nameof(ShareNextStepsSave)); } }

        public static string ShareUgcUploadImageFailed { get { return GetString(nameof(ShareUgcUploadImageFailed)); } }

        public static string SharePreviewUnavailable { get { return GetString(nameof(SharePreviewUnavailable)); } }

        public static string ShareDeletionTitle { get { return GetString(nameof(ShareDeletionTitle)); } }

        public static string ShareCancelDeletionButtonLabel { get { return GetString(nameof(ShareCancelDeletionButtonLabel)); } }

        public static string ShareConfirmDeletionButtonLabel { get { return GetString(nameof(ShareConfirmDeletionButtonLabel)); } }

        /// <summary>
        /// Both date picker labels are entries in Strings.Share; picker texts in any other table
        /// are not consulted.
        /// </summary>
        public static string DatePickerCancelButtonLabel { get { return GetString(nameof(DatePickerCancelButtonLabel)); } }

        public static string DatePickerConfirmButtonLabel { get { return GetString(nameof(DatePickerConfirmButtonLabel)); } }

        /// <summary>
        /// The doubled Error in this name is part of the key. Changing it here without changing the
        /// resource entry breaks the lookup.
        /// </summary>
        public static string TxtErrorErrorCantSubmitTitle { get { return GetString(nameof(TxtErrorErrorCantSubmitTitle)); } }

        /// <summary>
        /// Ugc reads a TxtErrorCantSubmitTitle key from Submit. This body and its title above are
        /// separate entries in Strings.Share, both carrying the doubled Error.
        /// </summary>
        public static string TxtErrorErrorCantSubmit { get { return GetString(nameof(TxtErrorErrorCantSubmit)); } }

        public static string TxtContinueOnFacebookLabel { get { return GetString(nameof(TxtContinueOnFacebookLabel)); } }

        public static string TxtConnectYourAccount { get { return GetString(nameof(TxtConnectYourAccount)); } }

        /// <summary>
        /// This mail button and ShareByMailExternalButton further down are distinct keys.
        /// </summary>
        public static string ShareByMailEltariaButton { get { return GetString(nameof(ShareByMailEltariaButton)); } }

        public static string TxtShareInstaContinueButton { get { return GetString(nameof(TxtShareInstaContinueButton)); } }

        /// <summary>
        /// The numbered keys are independent entries. Their order on screen is decided by the
        /// caller, not here.
        /// </summary>
        public static string TxtShareInstaDescription1 { get { return GetString(nameof(TxtShareInstaDescription1)); } }

        public static string TxtShareInstaDescription2 { get { return GetString(nameof(TxtShareInstaDescription2)); } }

        public static string TxtShareInstaDontShowCheckLabel { get { return GetString(nameof(TxtShareInstaDontShowCheckLabel)); } }

        public static string TxtShareInstaTitle { get { return GetString(nameof(TxtShareInstaTitle)); } }

        public static string ShareByMailExternalButton { get { return GetString(nameof(ShareByMailExternalButton)); } }

        public static string TxtNeedsInstallAppLabel { get { return GetString(nameof(TxtNeedsInstallAppLabel)); } }

        /// <summary>
        /// The Instagram download agreement, progress, button and cancel texts are four keys read
        /// independently. Each must exist in the neutral resources, or cultures lacking it get
        /// null.
        /// </summary>
        public static string TxtDownloadInstagramVideoAgreementLabel { get { return GetString(nameof(TxtDownloadInstagramVideoAgreementLabel)); } }

        public static string TxtInstagramDownloadingVideoLabel { get { return GetString(nameof(TxtInstagramDownloadingVideoLabel)); } }

        public static string TxtInstagramDownloadVideoButtonLabel { get { return GetString(nameof(TxtInstagramDownloadVideoButtonLabel)); } }

        public static string TxtInstagramDownloadVideoCancelLabel { get { return GetString(nameof(TxtInstagramDownloadVideoCancelLabel)); } }

        /// <summary>
        /// Each display mode has a short key and a Full key, four entries in total, and the caller
        /// decides which length to show.
        /// </summary>
        public static string TxtDisplayModeAlbumLabel { get { return GetString(nameof(TxtDisplayModeAlbumLabel)); } }

        public static string TxtDisplayModeCarouselLabel { get { return GetString(nameof(TxtDisplayModeCarouselLabel)); } }

        public static string TxtDisplayModeAlbumFullLabel { get { return GetString(nameof(TxtDisplayModeAlbumFullLabel)); } }

        public static string TxtDisplayModeCarouselFullLabel { get { return GetString(nameof(TxtDisplayModeCarouselFullLabel)); } }

        /// <summary>
        /// The toast texts are one key per state, and nothing here tracks which state is current.
        /// </summary>
        public static string TxtShareInProgressToastLabel { get { return GetString(nameof(TxtShareInProgressToastLabel)); } }

        public static string TxtSocialReconnectCancelledLabel { get { return GetString(nameof(TxtSocialReconnectCancelledLabel)); } }

        public static string TxtShareUnknownErrorLabel { get { return GetString(nameof(TxtShareUnknownErrorLabel)); } }

        public static string TxtScheduleInProgressToastLabel { get { return GetString(nameof(TxtScheduleInProgressToastLabel)); } }

        public static string TxtScheduleDoneToastLabel { get { return GetString(nameof(TxtScheduleDoneToastLabel)); } }

        public static string TxtShareDoneToastLabel { get { return GetString(nameof(TxtShareDoneToastLabel)); } }

        /// <summary>
        /// Canceled here has one l, while TxtSocialReconnectCancelledLabel has two. Each spelling
        /// is the exact key and must match its own entry.
        /// </summary>
        public static string TxtScheduleCanceledToastLabel { get { return GetString(nameof(TxtScheduleCanceledToastLabel)); } }

        public static string TxtCmsShareTitleLabel { get { return GetString(nameof(TxtCmsShareTitleLabel)); } }

        public static string TxtCmsShareDescriptionLabel { get { return GetString(nameof(TxtCmsShareDescriptionLabel)); } }

        public static string TxtCmsShareBrowseBtn { get { return GetString(nameof(TxtCmsShareBrowseBtn)); } }

        /// <summary>
        /// The indexing, planned and uploading state texts are fetched one key at a time on each
        /// read. A view that refreshes its state label therefore repeats the lookup rather than
        /// reusing a stored string.
        /// </summary>
        public static string TxtWorkerVideoShareStateIndexingLabel { get { return GetString(nameof(TxtWorkerVideoShareStateIndexingLabel)); } }

        public static string TxtWorkerVideoShareStatePlannedLabel { get { return GetString(nameof(TxtWorkerVideoShareStatePlannedLabel)); } }

        public static string TxtWorkerVideoShareStateUploadingLabel { get { return GetString(nameof(TxtWorkerVideoShareStateUploadingLabel)); } }

        public static string TxtWorkerVideoShareCancelLabel { get { return GetString(nameof(TxtWorkerVideoShareCancelLabel)); } }

        public static string TxtAIContentLabel { get { return GetString(nameof(TxtAIContentLabel)); } }

        public static string TxtAddToQueueLabel { get { return GetString(nameof(TxtAddToQueueLabel)); } }

        public static string TxtAddToQueueToastLabel { get { return GetString(nameof(TxtAddToQueueToastLabel)); } }

        public static string TxtRecentsChatLabel { get { return GetString(nameof(TxtRecentsChatLabel)); } }

        /// <summary>
        /// The doubled Teams is part of the key, like the doubled Error earlier.
        /// </summary>
        public static string TxtTeamsTeamsLabel { get { return GetString(nameof(TxtTeamsTeamsLabel)); } }

        /// <summary>
        /// The spelling in this name is the key as stored. It must stay identical to the resource
        /// entry.
        /// </summary>
        public static string TeamsSelectionateLabel { get { return GetString(nameof(TeamsSelectionateLabel)); } }

        public static string ChannelsSelectionateLabel { get { return GetString(nameof(ChannelsSelectionateLabel)); } }

        public static string TxtToneLabel { get { return GetString(nameof(TxtToneLabel)); } }

        public static string TxtAnswerLabel { get { return GetString(nameof(TxtAnswerLabel)); } }

        public static string TxtSeeRepliesLabel { get { return GetString(nameof(TxtSeeRepliesLabel)); } }

        public static string TxtAuthorLabel { get { return GetString(nameof(TxtAuthorLabel)); } }

        /// <summary>
        /// The title and both empty-state texts for external comments are three keys, so the two
        /// empty states can carry different wording.
        /// </summary>
        public static string TxtExternalCommentTitleView { get { return GetString(nameof(TxtExternalCommentTitleView)); } }

        public static string TxtExternalCommentsNoComments { get { return GetString(nameof(TxtExternalCommentsNoComments)); } }

        /// <summary>
        /// Subcomments here and replies in TxtSeeRepliesLabel are unrelated keys. Renaming either
        /// property without its entry makes only that getter return null.
        /// </summary>
        public static string TxtExternalCommentsNoSubcomments { get { return GetString(nameof(TxtExternalCommentsNoSubcomments)); } }
    }
}
