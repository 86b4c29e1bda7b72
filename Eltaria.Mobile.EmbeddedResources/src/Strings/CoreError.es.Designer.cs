namespace Eltaria.Mobile.EmbeddedResources.Strings {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class CoreError_es {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal CoreError_es() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.CoreError.es", typeof(CoreError_es).Assembly);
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
        public static string CoreAccessCguNeeded {
            get {
                return ResourceManager.GetString("CoreAccessCguNeeded", resourceCulture);
            }
        }
        public static string CoreAccessCodeUnknow {
            get {
                return ResourceManager.GetString("CoreAccessCodeUnknow", resourceCulture);
            }
        }
        public static string CoreAccessEmailNoFirstname {
            get {
                return ResourceManager.GetString("CoreAccessEmailNoFirstname", resourceCulture);
            }
        }
        public static string CoreAccessEmailNoLastname {
            get {
                return ResourceManager.GetString("CoreAccessEmailNoLastname", resourceCulture);
            }
        }
        public static string CoreAccessInvalidPassword {
            get {
                return ResourceManager.GetString("CoreAccessInvalidPassword", resourceCulture);
            }
        }
        public static string CoreAccessLinkNoPersonnalWebsite {
            get {
                return ResourceManager.GetString("CoreAccessLinkNoPersonnalWebsite", resourceCulture);
            }
        }
        public static string CoreAccessNoCompany {
            get {
                return ResourceManager.GetString("CoreAccessNoCompany", resourceCulture);
            }
        }
        public static string CoreAccessPasswordNoMatch {
            get {
                return ResourceManager.GetString("CoreAccessPasswordNoMatch", resourceCulture);
            }
        }
        public static string CoreAccessProviderError {
            get {
                return ResourceManager.GetString("CoreAccessProviderError", resourceCulture);
            }
        }
        public static string CoreAccessRegistrationRestricted {
            get {
                return ResourceManager.GetString("CoreAccessRegistrationRestricted", resourceCulture);
            }
        }
        public static string CoreAccessUnauthorized {
            get {
                return ResourceManager.GetString("CoreAccessUnauthorized", resourceCulture);
            }
        }
        public static string CoreAccessUserDenied {
            get {
                return ResourceManager.GetString("CoreAccessUserDenied", resourceCulture);
            }
        }
        public static string CoreAccessUserDesactivated {
            get {
                return ResourceManager.GetString("CoreAccessUserDesactivated", resourceCulture);
            }
        }
        public static string CoreAccessUserDesactivatedReactivable {
            get {
                return ResourceManager.GetString("CoreAccessUserDesactivatedReactivable", resourceCulture);
            }
        }
        public static string CoreAccessUserNonVerified {
            get {
                return ResourceManager.GetString("CoreAccessUserNonVerified", resourceCulture);
            }
        }
        public static string CoreAccessUserUnknow {
            get {
                return ResourceManager.GetString("CoreAccessUserUnknow", resourceCulture);
            }
        }
        public static string CoreAccessWrongCode {
            get {
                return ResourceManager.GetString("CoreAccessWrongCode", resourceCulture);
            }
        }
        public static string CoreAccessWrongPassword {
            get {
                return ResourceManager.GetString("CoreAccessWrongPassword", resourceCulture);
            }
        }
        public static string CoreAppInactive {
            get {
                return ResourceManager.GetString("CoreAppInactive", resourceCulture);
            }
        }
        public static string CoreCanceled {
            get {
                return ResourceManager.GetString("CoreCanceled", resourceCulture);
            }
        }
        public static string CoreConnectionIssue {
            get {
                return ResourceManager.GetString("CoreConnectionIssue", resourceCulture);
            }
        }
        public static string CoreConnectivityOfflineMessage {
            get {
                return ResourceManager.GetString("CoreConnectivityOfflineMessage", resourceCulture);
            }
        }
        public static string CoreLoginViewModelAuthenticationFailure {
            get {
                return ResourceManager.GetString("CoreLoginViewModelAuthenticationFailure", resourceCulture);
            }
        }
        public static string CoreLoginViewModelEmptyLogin {
            get {
                return ResourceManager.GetString("CoreLoginViewModelEmptyLogin", resourceCulture);
            }
        }
        public static string CoreLoginViewModelEmptyPassword {
            get {
                return ResourceManager.GetString("CoreLoginViewModelEmptyPassword", resourceCulture);
            }
        }
        public static string CoreLoginViewModelUnknowAccount {
            get {
                return ResourceManager.GetString("CoreLoginViewModelUnknowAccount", resourceCulture);
            }
        }
        public static string CoreNoChannelSelected {
            get {
                return ResourceManager.GetString("CoreNoChannelSelected", resourceCulture);
            }
        }
        public static string CorePasswordResetTrustedUserAccount {
            get {
                return ResourceManager.GetString("CorePasswordResetTrustedUserAccount", resourceCulture);
            }
        }
        public static string CorePasswordResetUserCanNotUsePassword {
            get {
                return ResourceManager.GetString("CorePasswordResetUserCanNotUsePassword", resourceCulture);
            }
        }
        public static string CorePasswordResetUserIsInactif {
            get {
                return ResourceManager.GetString("CorePasswordResetUserIsInactif", resourceCulture);
            }
        }
        public static string CoreRegisterEmailViewModel {
            get {
                return ResourceManager.GetString("CoreRegisterEmailViewModel", resourceCulture);
            }
        }
        public static string CoreRegisterViewModelRegistrationError {
            get {
                return ResourceManager.GetString("CoreRegisterViewModelRegistrationError", resourceCulture);
            }
        }
        public static string CoreRegisterViewModelRegistrationErrorLogin {
            get {
                return ResourceManager.GetString("CoreRegisterViewModelRegistrationErrorLogin", resourceCulture);
            }
        }
        public static string CoreRegisterViewModelYammerRegistrationError {
            get {
                return ResourceManager.GetString("CoreRegisterViewModelYammerRegistrationError", resourceCulture);
            }
        }
        public static string CoreRegistrationCountryNotSelected {
            get {
                return ResourceManager.GetString("CoreRegistrationCountryNotSelected", resourceCulture);
            }
        }
        public static string CoreRegistrationGroupNotSelected {
            get {
                return ResourceManager.GetString("CoreRegistrationGroupNotSelected", resourceCulture);
            }
        }
        public static string CoreRequestJoinCompanyGuestEmailMismatch {
            get {
                return ResourceManager.GetString("CoreRequestJoinCompanyGuestEmailMismatch", resourceCulture);
            }
        }
        public static string CoreScheduledShareWrongDate {
            get {
                return ResourceManager.GetString("CoreScheduledShareWrongDate", resourceCulture);
            }
        }
        public static string CoreScheduledShareWrongTime {
            get {
                return ResourceManager.GetString("CoreScheduledShareWrongTime", resourceCulture);
            }
        }
        public static string CoreShareAIContentCurrentQuotaReached {
            get {
                return ResourceManager.GetString("CoreShareAIContentCurrentQuotaReached", resourceCulture);
            }
        }
        public static string CoreShareContentCategoryMandatory {
            get {
                return ResourceManager.GetString("CoreShareContentCategoryMandatory", resourceCulture);
            }
        }
        public static string CoreShareContentChannelMandatory {
            get {
                return ResourceManager.GetString("CoreShareContentChannelMandatory", resourceCulture);
            }
        }
        public static string CoreShareContentIdeaMandatory {
            get {
                return ResourceManager.GetString("CoreShareContentIdeaMandatory", resourceCulture);
            }
        }
        public static string CoreShareContentPrepareUpload {
            get {
                return ResourceManager.GetString("CoreShareContentPrepareUpload", resourceCulture);
            }
        }
        public static string CoreShareContentShareOperationError {
            get {
                return ResourceManager.GetString("CoreShareContentShareOperationError", resourceCulture);
            }
        }
        public static string CoreShareContentSubmitMediaAsync {
            get {
                return ResourceManager.GetString("CoreShareContentSubmitMediaAsync", resourceCulture);
            }
        }
        public static string CoreShareContentSubmitUrlAsync {
            get {
                return ResourceManager.GetString("CoreShareContentSubmitUrlAsync", resourceCulture);
            }
        }
        public static string CoreShareContentTitleMandatory {
            get {
                return ResourceManager.GetString("CoreShareContentTitleMandatory", resourceCulture);
            }
        }
        public static string CoreShareContentUgcAlreadyExists {
            get {
                return ResourceManager.GetString("CoreShareContentUgcAlreadyExists", resourceCulture);
            }
        }
        public static string CoreShouldConnectOrReconnectNtw {
            get {
                return ResourceManager.GetString("CoreShouldConnectOrReconnectNtw", resourceCulture);
            }
        }
        public static string CoreSocialActionInvalidCommand {
            get {
                return ResourceManager.GetString("CoreSocialActionInvalidCommand", resourceCulture);
            }
        }
        public static string CoreSocialActionUserProfileIsNull {
            get {
                return ResourceManager.GetString("CoreSocialActionUserProfileIsNull", resourceCulture);
            }
        }
        public static string CoreUgcUploadError {
            get {
                return ResourceManager.GetString("CoreUgcUploadError", resourceCulture);
            }
        }
        public static string CoreUnknow {
            get {
                return ResourceManager.GetString("CoreUnknow", resourceCulture);
            }
        }
        public static string CoreUserProfileViewModelAskPhoneNumberCodeError {
            get {
                return ResourceManager.GetString("CoreUserProfileViewModelAskPhoneNumberCodeError", resourceCulture);
            }
        }
        public static string CoreUserProfileViewModelRemoveConError {
            get {
                return ResourceManager.GetString("CoreUserProfileViewModelRemoveConError", resourceCulture);
            }
        }
        public static string CoreUserProfileViewModelSendPhoneNumberCodeError {
            get {
                return ResourceManager.GetString("CoreUserProfileViewModelSendPhoneNumberCodeError", resourceCulture);
            }
        }
        public static string CoreUserProfileViewModelUnknowSocialAccount {
            get {
                return ResourceManager.GetString("CoreUserProfileViewModelUnknowSocialAccount", resourceCulture);
            }
        }
        public static string CoreUserProfileViewModelUnknowSocialError {
            get {
                return ResourceManager.GetString("CoreUserProfileViewModelUnknowSocialError", resourceCulture);
            }
        }
        public static string CoreViewPostForbbiden {
            get {
                return ResourceManager.GetString("CoreViewPostForbbiden", resourceCulture);
            }
        }
        public static string CoreWallViewModelEmptyChannel {
            get {
                return ResourceManager.GetString("CoreWallViewModelEmptyChannel", resourceCulture);
            }
        }
        public static string EmailRegistrationResponse_BadFormat {
            get {
                return ResourceManager.GetString("EmailRegistrationResponse_BadFormat", resourceCulture);
            }
        }
        public static string EmailRegistrationResponse_Denied {
            get {
                return ResourceManager.GetString("EmailRegistrationResponse_Denied", resourceCulture);
            }
        }
        public static string EmailRegistrationResponse_NoEligibleOrganization {
            get {
                return ResourceManager.GetString("EmailRegistrationResponse_NoEligibleOrganization", resourceCulture);
            }
        }
        public static string EmailRegistrationResponse_RestrictedSignupMethod {
            get {
                return ResourceManager.GetString("EmailRegistrationResponse_RestrictedSignupMethod", resourceCulture);
            }
        }
        public static string EmailRegistrationResponse_UserExists {
            get {
                return ResourceManager.GetString("EmailRegistrationResponse_UserExists", resourceCulture);
            }
        }
        public static string RegistrationValidationResult_EligiblecompanyButUserForbidden {
            get {
                return ResourceManager.GetString("RegistrationValidationResult_EligiblecompanyButUserForbidden", resourceCulture);
            }
        }
        public static string RegistrationValidationResult_InvalidInputValidationCode {
            get {
                return ResourceManager.GetString("RegistrationValidationResult_InvalidInputValidationCode", resourceCulture);
            }
        }
        public static string RegistrationValidationResult_NoEligibleCompany {
            get {
                return ResourceManager.GetString("RegistrationValidationResult_NoEligibleCompany", resourceCulture);
            }
        }
        public static string RegistrationValidationResult_NoOk {
            get {
                return ResourceManager.GetString("RegistrationValidationResult_NoOk", resourceCulture);
            }
        }
        public static string RegistrationValidationResult_NotMatchedValidationCode {
            get {
                return ResourceManager.GetString("RegistrationValidationResult_NotMatchedValidationCode", resourceCulture);
            }
        }
        public static string RegistrationValidationResult_ValidationExpired {
            get {
                return ResourceManager.GetString("RegistrationValidationResult_ValidationExpired", resourceCulture);
            }
        }
    }
}
