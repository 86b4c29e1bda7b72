/*
 * Declares a single enum of error codes whose integer values follow declaration order, from
 * CoreNone at 0 up to MaximumAiGeneratorReach at 96. Blank lines between members only group them
 * for reading and add nothing to any value. Core-prefixed access and registration codes come
 * first, then the obsolete login block, the registration response groups, and feature-specific
 * codes. Generic and API-level codes without the Core prefix are last.
 */
namespace Eltaria.Mobile.Common.Models.Errors
{
    /// <summary>
    /// Members have implicit numbers, so the order decides each value. Add new codes only at the
    /// end so that numbers already stored or mapped keep their meaning.
    /// </summary>
    public enum CoreErrorCode
    {
        /// <summary>
        /// CoreNone is 0, so a CoreErrorCode field that was never assigned reads as CoreNone and
        /// means no error.
        /// </summary>
        CoreNone,
        CoreUnknow,
        CoreCanceled,
        CoreAccessUserUnknow,
        CoreAccessUserNonVerified,
        CoreAccessUserDesactivated,
        CoreAccessUserDesactivatedReactivable,
        CoreAccessUserDenied,
        CoreAccessWrongCode,
        CoreAccessWrongPassword,
        CoreAccessProviderError,
        CoreAccessEmailNoFirstname,
        CoreAccessEmailNoLastname,
        CoreAccessCguNeeded,
        CoreAccessPasswordNoMatch,
        CoreAccessInvalidPassword,
        CoreAccessNoCompany,
        CoreAccessCodeUnknow,
        CoreAccessRegistrationRestricted,
        CoreAccessUnauthorized,

        /// <summary>
        /// CoreViewPostForbbiden is 20, the last value before the obsolete block, which takes 21
        /// through 28.
        /// </summary>
        CoreViewPostForbbiden,

        /// <summary>
        /// Obsolete members stay in place; removing them would renumber every code that follows.
        /// </summary>
        [System.Obsolete("A supprimer quand nouvelle auth OP")]
        CoreLoginViewModelEmptyLogin,
        [System.Obsolete("A supprimer quand nouvelle auth OP")]
        CoreLoginViewModelEmptyPassword,
        [System.Obsolete("A supprimer quand nouvelle auth OP")]
        CoreLoginViewModelAuthenticationFailure,
        [System.Obsolete("A supprimer quand nouvelle auth OP")]
        CoreLoginViewModelUnknowAccount,
        [System.Obsolete("A supprimer quand nouvelle auth OP")]
        CoreRegisterViewModelRegistrationError,
        [System.Obsolete("A supprimer quand nouvelle auth OP")]
        CoreRegisterViewModelRegistrationErrorLogin,
        [System.Obsolete("A supprimer quand nouvelle auth OP")]
        CoreRegisterViewModelYammerRegistrationError,
        [System.Obsolete("A supprimer quand nouvelle auth OP")]
        CoreRegisterEmailViewModel,

        /// <summary>
        /// The underscore groups below map the results of registration responses.
        /// </summary>
        EmailRegistrationResponse_BadFormat,
        /// <summary>
        /// The eight obsolete members before this group shift it to start at 29, so BadFormat is 29
        /// and Denied here is 30.
        /// </summary>
        EmailRegistrationResponse_Denied,
        EmailRegistrationResponse_UserExists,
        EmailRegistrationResponse_NoEligibleOrganization,
        EmailRegistrationResponse_RestrictedSignupMethod,

        /// <summary>
        /// This group runs from NoOk at 34 to EligiblecompanyButUserForbidden at 39.
        /// </summary>
        RegistrationValidationResult_NoOk,
        RegistrationValidationResult_ValidationExpired,
        RegistrationValidationResult_InvalidInputValidationCode,
        RegistrationValidationResult_NotMatchedValidationCode,
        RegistrationValidationResult_NoEligibleCompany,
        RegistrationValidationResult_EligiblecompanyButUserForbidden,

        CoreRegistrationGroupNotSelected,
        CoreRegistrationCountryNotSelected,


        /// <summary>
        /// The two blank lines above do not skip a number: CoreSocialActionInvalidCommand is 42,
        /// directly after CoreRegistrationCountryNotSelected at 41.
        /// </summary>
        CoreSocialActionInvalidCommand,
        CoreSocialActionUserProfileIsNull,

        CoreScheduledShareWrongTime,
        CoreScheduledShareWrongDate,

        CoreUserProfileViewModelUnknowSocialAccount,
        CoreUserProfileViewModelUnknowSocialError,
        CoreUserProfileViewModelRemoveConError,

        CoreWallViewModelEmptyChannel,
        CoreConnectivityOfflineMessage,

        CoreNoChannelSelected,
        CoreChallengesAlreadyJoined,
        CoreShareContentPrepareUpload,
        CoreShareContentSubmitMediaAsync,
        CoreShareContentSubmitUrlAsync,
        CoreShareContentShareOperationError,
        CoreShareContentChannelMandatory,
        CoreShareContentCategoryMandatory,
        CoreShareContentTitleMandatory,
        CoreShareContentIdeaMandatory,
        CoreShareContentUgcAlreadyExists,

        CoreRequestJoinCompanyGuestEmailMismatch,

        /// <summary>
        /// CorePasswordResetUserUnknown is 63; every member from here to the end is consecutive
        /// with no grouping gaps.
        /// </summary>
        CorePasswordResetUserUnknown,
        CorePasswordResetUserCanNotUsePassword,
        CorePasswordResetUserIsInactif,
        CorePasswordResetTrustedUserAccount,
        CoreConnectionIssue,
        CoreUgcUploadError,
        CoreAppInactive,
        /// <summary>
        /// ApiError (70), Error (76), GenericCriticalError (79) and InternalError (80) are separate
        /// values. Code that branches on this enum has to handle each one on its own, since none is
        /// an alias of another.
        /// </summary>
        ApiError,
        AuthAccessDisabledLegacy,
        AuthEmailNotCoherentWithInv,
        AuthOpenSocKeyInvalidOrExpired,
        CannotDeleteTheLastProvider,
        ErrChannelUrlInvalid,
        Error,
        ErrorReconnectFacebook,
        FailedToFollowPost,
        GenericCriticalError,
        InternalError,
        InvInvalidEmailLegacy,
        InvalidEmail,
        InvalidLoginParameters,
        InvalidServerResponse,
        ManageRemoveProvider,
        MissingPassword,
        PhoneNumberConfirmationError,
        PhoneNumberValidationError,
        ProfanityAlbum,
        RegNumberNotFound,
        ReqAccessGenericError,
        ReqAccessUnknownError,
        UnableToLoadUserContext,
        UnknownHTTPError,
        WrongOrUnauthorizedRegistrationParameters,
        /// <summary>
        /// MaximumAiGeneratorReach is 96, the highest value, so a code appended after it gets 97.
        /// </summary>
        MaximumAiGeneratorReach
    }
}
