/*
 * Exposes a second set of localized strings as static read-only properties backed by the
 * Strings.Submit resources. Each getter passes a resource name, normally its own through nameof,
 * to GetString, which looks the text up in the current UI culture on every access. Because no
 * value is stored, changing CultureInfo.CurrentUICulture changes what the next read returns.
 * Strings a caller has already copied keep the old language.
 */
using System.Globalization;
using System.Resources;
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources
{
    public static class Ugc
    {
        /// <summary>
        /// Lookups go to the generated Submit resource class, so every key below must exist in that
        /// resource file. If a key is absent from every fallback culture (for example de-AT, then
        /// de, then neutral), the result is null. The ! does not prevent this, because it only
        /// suppresses the compiler's nullable warning.
        /// </summary>
        static string GetString(string value)
        {
            return Submit.ResourceManager.GetString(value, CultureInfo.CurrentUICulture)!;
        }
        
        /// <summary>
        /// Keys are tied to property names by nameof, so a rename changes the key being looked up.
        /// The resource entry must be renamed along with it, or the getter starts returning null.
        /// </summary>
        public static string TxtUgcExtensionSelector { get { return GetString(nameof(TxtUgcExtensionSelector)); } }

        public static string TxtUgcAddPictureOrVideoLabel { get { return GetString(nameof(TxtUgcAddPictureOrVideoLabel)); } }

        /// <summary>
        /// This getter reads the TxtUgcLimitReachedMessage key rather than its own name. It
        /// therefore returns exactly the same text as the TxtUgcLimitReachedMessage property
        /// further down, and no TxtUgcLimitReached entry is needed in the resources.
        /// </summary>
        public static string TxtUgcLimitReached { get { return GetString(nameof(TxtUgcLimitReachedMessage)); } }

        public static string TxtUgcAddIdeaLabel { get { return GetString(nameof(TxtUgcAddIdeaLabel)); } }

        public static string TxtUgcAddLinkLabel { get { return GetString(nameof(TxtUgcAddLinkLabel)); } }
        
        public static string TxtUgcAddPictureLabel { get { return GetString(nameof(TxtUgcAddPictureLabel)); } }

        public static string TxtUgcTakePictureLabel { get { return GetString(nameof(TxtUgcTakePictureLabel)); } }

        public static string TxtUgcAddVideoLabel { get { return GetString(nameof(TxtUgcAddVideoLabel)); } }

        /// <summary>
        /// No formatting happens here. If an entry contains placeholders such as {0}, the caller
        /// must pass the returned text to string.Format itself.
        /// </summary>
        public static string TxtAddContentLabel { get { return GetString(nameof(TxtAddContentLabel)); } }

        public static string TxtUgcShareTitle { get { return GetString(nameof(TxtUgcShareTitle)); } }

        public static string TxtUgcLinkTitle { get { return GetString(nameof(TxtUgcLinkTitle)); } }

        public static string TxtUgcLinkValidate { get { return GetString(nameof(TxtUgcLinkValidate)); } }
        
        /// <summary>
        /// This property shares its key with TxtUgcLimitReached, so editing this resource entry
        /// changes the text of both properties.
        /// </summary>
        public static string TxtUgcLimitReachedMessage { get { return GetString(nameof(TxtUgcLimitReachedMessage)); } }

        public static string TxtUgcLinkInvalid { get { return GetString(nameof(TxtUgcLinkInvalid)); } }

        public static string TxtUgcCannotReachLibrary { get { return GetString(nameof(TxtUgcCannotReachLibrary)); } }

        public static string TxtAddCategoriesLabel { get { return GetString(nameof(TxtAddCategoriesLabel)); } }

        public static string TxtAddChannelsLabel { get { return GetString(nameof(TxtAddChannelsLabel)); } }

        public static string TxtCanShareLabel { get { return GetString(nameof(TxtCanShareLabel)); } }

        public static string TxtDescriptionHintLabel { get { return GetString(nameof(TxtDescriptionHintLabel)); } }

        public static string TxtSuggestedCategoriesEmpty { get { return GetString(nameof(TxtSuggestedCategoriesEmpty)); } }

        public static string TxtSuggestedChannelsEmpty { get { return GetString(nameof(TxtSuggestedChannelsEmpty)); } }

        public static string TxtTitleHintLabel { get { return GetString(nameof(TxtTitleHintLabel)); } }

        public static string TxtUrlHintLabel { get { return GetString(nameof(TxtUrlHintLabel)); } }

        public static string TxtIdeaHintLabel { get { return GetString(nameof(TxtIdeaHintLabel)); } }

        public static string TxtCreateContentTitle { get { return GetString(nameof(TxtCreateContentTitle)); } }

        public static string TxtSendButtonLabel { get { return GetString(nameof(TxtSendButtonLabel)); } }

        public static string TxtNextButtonLabel { get { return GetString(nameof(TxtNextButtonLabel)); } }

        /// <summary>
        /// Each getter is a separate lookup. A screen that reads several labels makes one
        /// ResourceManager call per property, and the culture is read again each time.
        /// </summary>
        public static string TxtOKButtonLabel { get { return GetString(nameof(TxtOKButtonLabel)); } }

        public static string TxtUgcLinkCancel { get { return GetString(nameof(TxtUgcLinkCancel)); } }

        public static string TxtSelectPictureLabel { get { return GetString(nameof(TxtSelectPictureLabel)); } }

        public static string TxtSuccessMessage { get { return GetString(nameof(TxtSuccessMessage)); } }

        public static string TxtErrorTitle { get { return GetString(nameof(TxtErrorTitle)); } }

        public static string TxtErrorMessage { get { return GetString(nameof(TxtErrorMessage)); } }

        public static string TxtErrorLogin { get { return GetString(nameof(TxtErrorLogin)); } }

        public static string TxtErrorCantSubmitTitle { get { return GetString(nameof(TxtErrorCantSubmitTitle)); } }

        public static string TxtErrorVideoAccess { get { return GetString(nameof(TxtErrorVideoAccess)); } }

        public static string TxtErrorCantSubmitMessage { get { return GetString(nameof(TxtErrorCantSubmitMessage)); } }

        public static string TxtViewTitleIdeaLabel { get { return GetString(nameof(TxtViewTitleIdeaLabel)); } }

        public static string TxtViewTitleImageLabel { get { return GetString(nameof(TxtViewTitleImageLabel)); } }

        public static string TxtViewTitleLinkLabel { get { return GetString(nameof(TxtViewTitleLinkLabel)); } }

        public static string TxtWrongContentTypeMessage { get { return GetString(nameof(TxtWrongContentTypeMessage)); } }

        public static string TxtCancelShareTitle { get { return GetString(nameof(TxtCancelShareTitle)); } }

        public static string TxtCancelShareLabel { get { return GetString(nameof(TxtCancelShareLabel)); } }

        public static string TxtCancelNoLabel { get { return GetString(nameof(TxtCancelNoLabel)); } }

        public static string TxtCancelYesLabel { get { return GetString(nameof(TxtCancelYesLabel)); } }

        public static string TxtInvalidUrlTitle { get { return GetString(nameof(TxtInvalidUrlTitle)); } }

        public static string TxtInvalidUrlLabel { get { return GetString(nameof(TxtInvalidUrlLabel)); } }

        public static string TxtConnectionLost { get { return GetString(nameof(TxtConnectionLost)); } }
        
        public static string TxtImageLoadingLabel { get { return GetString(nameof(TxtImageLoadingLabel)); } }
        
        public static string TxtImageLoadingCancelButton { get { return GetString(nameof(TxtImageLoadingCancelButton)); } }

        /// <summary>
        /// Reading these in a static initializer or a long-lived field captures the culture that is
        /// current at that moment. Reading the property at display time picks up later culture
        /// changes.
        /// </summary>
        public static string TxtCreationInProgressLabel { get { return GetString(nameof(TxtCreationInProgressLabel)); } }
        public static string TxtChangesLostLabel { get { return GetString(nameof(TxtChangesLostLabel)); } }
        public static string TxtChangesLostCancelLabel { get { return GetString(nameof(TxtChangesLostCancelLabel)); } }
        public static string TxtChangesLostConfirmLabel { get { return GetString(nameof(TxtChangesLostConfirmLabel)); } }

        /// <summary>
        /// A new string needs an entry in Submit's neutral-culture resources at minimum. A culture
        /// that lacks the entry then falls back to the neutral text instead of yielding null.
        /// </summary>
        public static string TxtDraftContentPopupLabel { get { return GetString(nameof(TxtDraftContentPopupLabel)); } }
        public static string TxtDraftContentPopupContinueLabel { get { return GetString(nameof(TxtDraftContentPopupContinueLabel)); } }
        public static string TxtDraftContentPopupRemoveLabel { get { return GetString(nameof(TxtDraftContentPopupRemoveLabel)); } }
        public static string TxtVideoSizeExceedsLimitLabel { get { return GetString(nameof(TxtVideoSizeExceedsLimitLabel)); } }
        public static string TxtUgvNotAuthorizedLabel { get { return GetString(nameof(TxtUgvNotAuthorizedLabel)); } }

        public static string TxtUgcShareLinkFailedLabel { get { return GetString(nameof(TxtUgcShareLinkFailedLabel)); } }

        public static string TxtCurrentCompanyLabel { get { return GetString(nameof(TxtCurrentCompanyLabel)); } }

        public static string TxtOpenMediaErrorLabel { get { return GetString(nameof(TxtOpenMediaErrorLabel)); } }

        public static string TxtShareLinkTitle { get { return GetString(nameof(TxtShareLinkTitle)); } }

        public static string TxtShareIdeaTitle { get { return GetString(nameof(TxtShareIdeaTitle)); } }

        public static string TxtShareQuikPollTitle { get { return GetString(nameof(TxtShareQuikPollTitle)); } }

        public static string TxtAudioMicAuthorizationRefused { get { return GetString(nameof(TxtAudioMicAuthorizationRefused)); } }

        /// <summary>
        /// Changing the spelling of any property name here, such as this one, changes its key too,
        /// so the resource entry must be changed at the same time.
        /// </summary>
        public static string TxtMediaStockageLowErrorLabel { get { return GetString(nameof(TxtMediaStockageLowErrorLabel)); } }

        public static string TxtSelectVideoLanguageLabel { get { return GetString(nameof(TxtSelectVideoLanguageLabel)); } }

        public static string TxtPrivateProviderOnlyLabel { get { return GetString(nameof(TxtPrivateProviderOnlyLabel)); } }

        public static string TxtPublicProviderOnlyLabel { get { return GetString(nameof(TxtPublicProviderOnlyLabel)); } }

        public static string TxtEditIdeaLabel { get { return GetString(nameof(TxtEditIdeaLabel)); } }

        public static string TxtEditDescLabel { get { return GetString(nameof(TxtEditDescLabel)); } }

        public static string TxtEditTitleLabel { get { return GetString(nameof(TxtEditTitleLabel)); } }

        public static string TxtEditNoContentLabel { get { return GetString(nameof(TxtEditNoContentLabel)); } }

        /// <summary>
        /// Keys must match exactly, including case, since ResourceManager lookups are
        /// case-sensitive unless its IgnoreCase property is set.
        /// </summary>
        public static string TxtSubmitContentWithoutConnectionToast { get { return GetString(nameof(TxtSubmitContentWithoutConnectionToast)); } }
        public static string TxtSubmitContentFailedRetriesToast { get { return GetString(nameof(TxtSubmitContentFailedRetriesToast)); } }
        public static string TxtSubmitContentFailedRetryToast { get { return GetString(nameof(TxtSubmitContentFailedRetryToast)); } }

        public static string TxtFailedContentRetryMessage { get { return GetString(nameof(TxtFailedContentRetryMessage)); } }
        public static string TxtFailedPreviousContentRetryMessage { get { return GetString(nameof(TxtFailedPreviousContentRetryMessage)); } }
        public static string TxtFailedMaxLimitHitMessage { get { return GetString(nameof(TxtFailedMaxLimitHitMessage)); } }
        public static string TxtFailedUgcVideoReSelectLabel { get { return GetString(nameof(TxtFailedUgcVideoReSelectLabel)); } }
        public static string TxtUgcSaveEdit { get { return GetString(nameof(TxtUgcSaveEdit)); } }
        public static string TxtUgcSaveEditError { get { return GetString(nameof(TxtUgcSaveEditError)); } }

        /// <summary>
        /// The key includes the doubled Label suffix exactly as the property name spells it, so the
        /// resource entry must also be named TxtSendAllFailedUgcBtnLabelLabel.
        /// </summary>
        public static string TxtSendAllFailedUgcBtnLabelLabel { get { return GetString(nameof(TxtSendAllFailedUgcBtnLabelLabel)); } }
        public static string TxtIOSVideoNeedSelectLabel { get { return GetString(nameof(TxtIOSVideoNeedSelectLabel)); } }

        public static string TxtFailedContentResendBtn { get { return GetString(nameof(TxtFailedContentResendBtn)); } }
        public static string TxtEditCloseMessage { get { return GetString(nameof(TxtEditCloseMessage)); } }
        /// <summary>
        /// Although this property lacks the Txt prefix, it follows the same rule: its key is the
        /// literal text CoreUgcWrongCreationDate.
        /// </summary>
        public static string CoreUgcWrongCreationDate { get { return GetString(nameof(CoreUgcWrongCreationDate)); } }
        /// <summary>
        /// Like every getter here, this one throws MissingManifestResourceException instead of
        /// returning null if the Submit resources cannot be found at all, neutral culture included.
        /// </summary>
        public static string TxtUploadStarted { get { return GetString(nameof(TxtUploadStarted)); } }
    }
}
