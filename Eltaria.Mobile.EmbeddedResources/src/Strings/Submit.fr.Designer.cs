namespace Eltaria.Mobile.EmbeddedResources.Strings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Submit_fr {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Submit_fr() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Submit.fr", typeof(Submit_fr).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string CoreUgcWrongCreationDate {
            get {
                return ResourceManager.GetString("CoreUgcWrongCreationDate", resourceCulture);
            }
        }

        public static string TxtAddCategoriesLabel {
            get {
                return ResourceManager.GetString("TxtAddCategoriesLabel", resourceCulture);
            }
        }

        public static string TxtAddChannelsLabel {
            get {
                return ResourceManager.GetString("TxtAddChannelsLabel", resourceCulture);
            }
        }

        public static string TxtAddContentLabel {
            get {
                return ResourceManager.GetString("TxtAddContentLabel", resourceCulture);
            }
        }

        public static string TxtAudioMicAuthorizationRefused {
            get {
                return ResourceManager.GetString("TxtAudioMicAuthorizationRefused", resourceCulture);
            }
        }

        public static string TxtCancelNoLabel {
            get {
                return ResourceManager.GetString("TxtCancelNoLabel", resourceCulture);
            }
        }

        public static string TxtCancelShareLabel {
            get {
                return ResourceManager.GetString("TxtCancelShareLabel", resourceCulture);
            }
        }

        public static string TxtCancelShareTitle {
            get {
                return ResourceManager.GetString("TxtCancelShareTitle", resourceCulture);
            }
        }

        public static string TxtCancelYesLabel {
            get {
                return ResourceManager.GetString("TxtCancelYesLabel", resourceCulture);
            }
        }

        public static string TxtCanShareLabel {
            get {
                return ResourceManager.GetString("TxtCanShareLabel", resourceCulture);
            }
        }

        public static string TxtChangesLostCancelLabel {
            get {
                return ResourceManager.GetString("TxtChangesLostCancelLabel", resourceCulture);
            }
        }

        public static string TxtChangesLostConfirmLabel {
            get {
                return ResourceManager.GetString("TxtChangesLostConfirmLabel", resourceCulture);
            }
        }

        public static string TxtChangesLostLabel {
            get {
                return ResourceManager.GetString("TxtChangesLostLabel", resourceCulture);
            }
        }

        public static string TxtConnectionLost {
            get {
                return ResourceManager.GetString("TxtConnectionLost", resourceCulture);
            }
        }

        public static string TxtCreateContentTitle {
            get {
                return ResourceManager.GetString("TxtCreateContentTitle", resourceCulture);
            }
        }

        public static string TxtCreationInProgressLabel {
            get {
                return ResourceManager.GetString("TxtCreationInProgressLabel", resourceCulture);
            }
        }

        public static string TxtCurrentCompanyLabel {
            get {
                return ResourceManager.GetString("TxtCurrentCompanyLabel", resourceCulture);
            }
        }

        public static string TxtDescriptionHintLabel {
            get {
                return ResourceManager.GetString("TxtDescriptionHintLabel", resourceCulture);
            }
        }

        public static string TxtDraftContentPopupContinueLabel {
            get {
                return ResourceManager.GetString("TxtDraftContentPopupContinueLabel", resourceCulture);
            }
        }

        public static string TxtDraftContentPopupLabel {
            get {
                return ResourceManager.GetString("TxtDraftContentPopupLabel", resourceCulture);
            }
        }

        public static string TxtDraftContentPopupRemoveLabel {
            get {
                return ResourceManager.GetString("TxtDraftContentPopupRemoveLabel", resourceCulture);
            }
        }

        public static string TxtEditCloseMessage {
            get {
                return ResourceManager.GetString("TxtEditCloseMessage", resourceCulture);
            }
        }

        public static string TxtEditDescLabel {
            get {
                return ResourceManager.GetString("TxtEditDescLabel", resourceCulture);
            }
        }

        public static string TxtEditIdeaLabel {
            get {
                return ResourceManager.GetString("TxtEditIdeaLabel", resourceCulture);
            }
        }

        public static string TxtEditNoContentLabel {
            get {
                return ResourceManager.GetString("TxtEditNoContentLabel", resourceCulture);
            }
        }

        public static string TxtEditTitleLabel {
            get {
                return ResourceManager.GetString("TxtEditTitleLabel", resourceCulture);
            }
        }

        public static string TxtErrorCantSubmitMessage {
            get {
                return ResourceManager.GetString("TxtErrorCantSubmitMessage", resourceCulture);
            }
        }

        public static string TxtErrorCantSubmitTitle {
            get {
                return ResourceManager.GetString("TxtErrorCantSubmitTitle", resourceCulture);
            }
        }

        public static string TxtErrorLogin {
            get {
                return ResourceManager.GetString("TxtErrorLogin", resourceCulture);
            }
        }

        public static string TxtErrorMessage {
            get {
                return ResourceManager.GetString("TxtErrorMessage", resourceCulture);
            }
        }

        public static string TxtErrorTitle {
            get {
                return ResourceManager.GetString("TxtErrorTitle", resourceCulture);
            }
        }

        public static string TxtErrorVideoAccess {
            get {
                return ResourceManager.GetString("TxtErrorVideoAccess", resourceCulture);
            }
        }

        public static string TxtFailedContentResendBtn {
            get {
                return ResourceManager.GetString("TxtFailedContentResendBtn", resourceCulture);
            }
        }

        public static string TxtFailedContentRetryMessage {
            get {
                return ResourceManager.GetString("TxtFailedContentRetryMessage", resourceCulture);
            }
        }

        public static string TxtFailedMaxLimitHitMessage {
            get {
                return ResourceManager.GetString("TxtFailedMaxLimitHitMessage", resourceCulture);
            }
        }

        public static string TxtFailedPreviousContentRetryMessage {
            get {
                return ResourceManager.GetString("TxtFailedPreviousContentRetryMessage", resourceCulture);
            }
        }

        public static string TxtFailedUgcVideoReSelectLabel {
            get {
                return ResourceManager.GetString("TxtFailedUgcVideoReSelectLabel", resourceCulture);
            }
        }

        public static string TxtIdeaHintLabel {
            get {
                return ResourceManager.GetString("TxtIdeaHintLabel", resourceCulture);
            }
        }

        public static string TxtImageLoadingCancelButton {
            get {
                return ResourceManager.GetString("TxtImageLoadingCancelButton", resourceCulture);
            }
        }

        public static string TxtImageLoadingLabel {
            get {
                return ResourceManager.GetString("TxtImageLoadingLabel", resourceCulture);
            }
        }

        public static string TxtInvalidUrlLabel {
            get {
                return ResourceManager.GetString("TxtInvalidUrlLabel", resourceCulture);
            }
        }

        public static string TxtInvalidUrlTitle {
            get {
                return ResourceManager.GetString("TxtInvalidUrlTitle", resourceCulture);
            }
        }

        public static string TxtIOSVideoNeedSelectLabel {
            get {
                return ResourceManager.GetString("TxtIOSVideoNeedSelectLabel", resourceCulture);
            }
        }

        public static string TxtMediaStockageLowErrorLabel {
            get {
                return ResourceManager.GetString("TxtMediaStockageLowErrorLabel", resourceCulture);
            }
        }

        public static string TxtNextButtonLabel {
            get {
                return ResourceManager.GetString("TxtNextButtonLabel", resourceCulture);
            }
        }

        public static string TxtOKButtonLabel {
            get {
                return ResourceManager.GetString("TxtOKButtonLabel", resourceCulture);
            }
        }

        public static string TxtOpenMediaErrorLabel {
            get {
                return ResourceManager.GetString("TxtOpenMediaErrorLabel", resourceCulture);
            }
        }

        public static string TxtPrivateProviderOnlyLabel {
            get {
                return ResourceManager.GetString("TxtPrivateProviderOnlyLabel", resourceCulture);
            }
        }

        public static string TxtPublicProviderOnlyLabel {
            get {
                return ResourceManager.GetString("TxtPublicProviderOnlyLabel", resourceCulture);
            }
        }

        public static string TxtRemovePictureLabel {
            get {
                return ResourceManager.GetString("TxtRemovePictureLabel", resourceCulture);
            }
        }

        public static string TxtSelectPictureLabel {
            get {
                return ResourceManager.GetString("TxtSelectPictureLabel", resourceCulture);
            }
        }

        public static string TxtSelectVideoLanguageLabel {
            get {
                return ResourceManager.GetString("TxtSelectVideoLanguageLabel", resourceCulture);
            }
        }

        public static string TxtSendAllFailedUgcBtnLabelLabel {
            get {
                return ResourceManager.GetString("TxtSendAllFailedUgcBtnLabelLabel", resourceCulture);
            }
        }

        public static string TxtSendButtonLabel {
            get {
                return ResourceManager.GetString("TxtSendButtonLabel", resourceCulture);
            }
        }

        public static string TxtShareIdeaTitle {
            get {
                return ResourceManager.GetString("TxtShareIdeaTitle", resourceCulture);
            }
        }

        public static string TxtShareLinkTitle {
            get {
                return ResourceManager.GetString("TxtShareLinkTitle", resourceCulture);
            }
        }

        public static string TxtShareQuikPollTitle {
            get {
                return ResourceManager.GetString("TxtShareQuikPollTitle", resourceCulture);
            }
        }

        public static string TxtSubmitContentFailedRetriesToast {
            get {
                return ResourceManager.GetString("TxtSubmitContentFailedRetriesToast", resourceCulture);
            }
        }

        public static string TxtSubmitContentFailedRetryToast {
            get {
                return ResourceManager.GetString("TxtSubmitContentFailedRetryToast", resourceCulture);
            }
        }

        public static string TxtSubmitContentWithoutConnectionToast {
            get {
                return ResourceManager.GetString("TxtSubmitContentWithoutConnectionToast", resourceCulture);
            }
        }

        public static string TxtSuccessMessage {
            get {
                return ResourceManager.GetString("TxtSuccessMessage", resourceCulture);
            }
        }

        public static string TxtSuggestedCategoriesEmpty {
            get {
                return ResourceManager.GetString("TxtSuggestedCategoriesEmpty", resourceCulture);
            }
        }

        public static string TxtSuggestedChannelsEmpty {
            get {
                return ResourceManager.GetString("TxtSuggestedChannelsEmpty", resourceCulture);
            }
        }

        public static string TxtTitleHintLabel {
            get {
                return ResourceManager.GetString("TxtTitleHintLabel", resourceCulture);
            }
        }

        public static string TxtUgcAddIdeaLabel {
            get {
                return ResourceManager.GetString("TxtUgcAddIdeaLabel", resourceCulture);
            }
        }

        public static string TxtUgcAddLinkLabel {
            get {
                return ResourceManager.GetString("TxtUgcAddLinkLabel", resourceCulture);
            }
        }

        public static string TxtUgcAddPictureLabel {
            get {
                return ResourceManager.GetString("TxtUgcAddPictureLabel", resourceCulture);
            }
        }

        public static string TxtUgcAddPictureOrVideoLabel {
            get {
                return ResourceManager.GetString("TxtUgcAddPictureOrVideoLabel", resourceCulture);
            }
        }

        public static string TxtUgcAddVideoLabel {
            get {
                return ResourceManager.GetString("TxtUgcAddVideoLabel", resourceCulture);
            }
        }

        public static string TxtUgcCannotReachLibrary {
            get {
                return ResourceManager.GetString("TxtUgcCannotReachLibrary", resourceCulture);
            }
        }

        public static string TxtUgcExtensionSelector {
            get {
                return ResourceManager.GetString("TxtUgcExtensionSelector", resourceCulture);
            }
        }

        public static string TxtUgcLimitReachedMessage {
            get {
                return ResourceManager.GetString("TxtUgcLimitReachedMessage", resourceCulture);
            }
        }

        public static string TxtUgcLinkCancel {
            get {
                return ResourceManager.GetString("TxtUgcLinkCancel", resourceCulture);
            }
        }

        public static string TxtUgcLinkInvalid {
            get {
                return ResourceManager.GetString("TxtUgcLinkInvalid", resourceCulture);
            }
        }

        public static string TxtUgcLinkTitle {
            get {
                return ResourceManager.GetString("TxtUgcLinkTitle", resourceCulture);
            }
        }

        public static string TxtUgcLinkValidate {
            get {
                return ResourceManager.GetString("TxtUgcLinkValidate", resourceCulture);
            }
        }

        public static string TxtUgcSaveEdit {
            get {
                return ResourceManager.GetString("TxtUgcSaveEdit", resourceCulture);
            }
        }

        public static string TxtUgcSaveEditError {
            get {
                return ResourceManager.GetString("TxtUgcSaveEditError", resourceCulture);
            }
        }

        public static string TxtUgcShareLinkFailedLabel {
            get {
                return ResourceManager.GetString("TxtUgcShareLinkFailedLabel", resourceCulture);
            }
        }

        public static string TxtUgcShareTitle {
            get {
                return ResourceManager.GetString("TxtUgcShareTitle", resourceCulture);
            }
        }

        public static string TxtUgcTakePictureLabel {
            get {
                return ResourceManager.GetString("TxtUgcTakePictureLabel", resourceCulture);
            }
        }

        public static string TxtUgvNotAuthorizedLabel {
            get {
                return ResourceManager.GetString("TxtUgvNotAuthorizedLabel", resourceCulture);
            }
        }

        public static string TxtUploadStarted {
            get {
                return ResourceManager.GetString("TxtUploadStarted", resourceCulture);
            }
        }

        public static string TxtUrlHintLabel {
            get {
                return ResourceManager.GetString("TxtUrlHintLabel", resourceCulture);
            }
        }

        public static string TxtVideoSizeExceedsLimitLabel {
            get {
                return ResourceManager.GetString("TxtVideoSizeExceedsLimitLabel", resourceCulture);
            }
        }

        public static string TxtViewTitleIdeaLabel {
            get {
                return ResourceManager.GetString("TxtViewTitleIdeaLabel", resourceCulture);
            }
        }

        public static string TxtViewTitleImageLabel {
            get {
                return ResourceManager.GetString("TxtViewTitleImageLabel", resourceCulture);
            }
        }

        public static string TxtViewTitleLinkLabel {
            get {
                return ResourceManager.GetString("TxtViewTitleLinkLabel", resourceCulture);
            }
        }

        public static string TxtWrongContentTypeMessage {
            get {
                return ResourceManager.GetString("TxtWrongContentTypeMessage", resourceCulture);
            }
        }
    }
}
