/*
 * Defines the integer error codes that API responses carry, so callers can tell which operation
 * failed and, for some operations, which cause. The values form one flat numeric space: negatives
 * are general outcomes, 0 is success, and every positive member has an explicit number, running
 * from 1 to 414 without a gap. Codes for one feature area usually sit in adjacent numbers. Some
 * areas are split across distant ranges, so callers should match on specific members rather than
 * on numeric spans.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors
{
    /// <summary>
    /// Numeric codes that services and client apps exchange to say which operation failed and why.
    /// Clients compare the numbers, so existing values must never be renumbered or reused. New
    /// codes go after the highest value.
    /// </summary>
    public enum ApiErrorCode
    {
        /// <summary>
        /// Negative values sit outside the per-operation range. Each one stands for a general
        /// outcome rather than a failure of one specific call.
        /// </summary>
        FeatureUnauthorized = -2,
        /// <summary>
        /// UnknownError is -1, directly below None. A test such as code &gt; 0 therefore picks out
        /// only the per-operation codes and leaves out both general outcomes.
        /// </summary>
        UnknownError = -1,
        /// <summary>
        /// Zero means no error. It is also what an unset field of this type holds by default.
        /// </summary>
        None = 0,
        /// <summary>
        /// From here on, each value is spelled out explicitly, so reordering or inserting lines
        /// does not shift any existing number.
        /// </summary>
        NameResolutionFailure = 1,
        /// <summary>
        /// Codes 2 to 5 form the CheckAuthorizedCompany group. No other prefix falls between them,
        /// so a range test of 2 to 5 catches exactly this group.
        /// </summary>
        CheckAuthorizedCompanyInvalidUserId = 2,
        CheckAuthorizedCompanyInvalidCompanyId = 3,
        CheckAuthorizedCompanyUserUnknowInCompany = 4,
        CheckAuthorizedCompanyUserUnknow = 5,
        RequestAccess = 6,
        RegisterOpenEltaria = 7,
        RequestAccessOpenEltariaUnknown = 8,
        /// <summary>
        /// Challenge codes run 9 to 22. CanModifyGroupSafely, at 21, lacks the Challenge prefix but
        /// still sits inside the run.
        /// </summary>
        ChallengesGetCurrents = 9,
        ChallengesGetUpcomings = 10,
        ChallengesGetDetails = 11,
        ChallengeGetParticipatingUsers = 12,
        ChallengesGetList = 13,
        ChallengesGetAdminList = 14,
        ChallengesGetEndedList = 15,
        ChallengesGetRank = 16,
        ChallengesStatus = 17,
        ChallengesRank = 18,
        ChallengesJoin = 19,
        ChallengesArchive = 20,
        CanModifyGroupSafely = 21,
        ChallengeGetGroups = 22,
        /// <summary>
        /// Channel codes take 23 to 31. The Service-named members are interleaved at 26 to 28 and
        /// 31 rather than grouped apart.
        /// </summary>
        ChannelsGetAll = 23,
        ChannelsSetMyEltaria = 24,
        ChannelsSetMyEltariaUserIsNull = 25,
        ChannelsServiceSetMyEltaria = 26,
        ChannelsServiceGetMyEltaria = 27,
        ChannelsServiceGetCompanyChannels = 28,
        ChannelsPostChannelActivity = 29,
        ChannelsPostChannelsActivities = 30,
        ChannelsServiceActivities = 31,
        CompaniesGet = 32,
        CompaniesGetCurrent = 33,
        CompaniesServiceGet = 34,
        CompaniesServiceMatchButEmailForbbiden = 35,
        CompaniesServiceUnknow = 36,
        CompaniesWorkplaceBotConfig = 37,

        YammerPushPostconfig = 38,

        /// <summary>
        /// External login codes begin here at 39 and run, through sub-groups for sign-in, adding a
        /// login, register and get-infos, up to ExternalLoginRemoveConnection at 70.
        /// </summary>
        ExternalLoginSignin = 39,
        // Missing parameters on ExternalLoginInput DTO - Ex: Provider and AccessToken are null
        [Obsolete]
        ExternalLoginSigninMissingParameters = 40,
        /// <summary>
        /// The Obsolete member above keeps value 40 reserved, so this one stays at 41.
        /// </summary>
        ExternalLoginSigninUnauthorizedResponse = 41,
        /// <summary>
        /// The sign-in causes at 40 to 46 reappear name for name under AuthenticationSignin at 232
        /// to 238. For example, an inactive user is 45 here and 237 there, so a client mapping
        /// sign-in failures needs both runs.
        /// </summary>
        ExternalLoginSigninInvalidProviderOrAccessToken = 42,
        ExternalLoginSigninInvalidFacebookToken = 43,
        ExternalLoginSignInProviderNotAllowedForUser = 44,
        ExternalLoginSignInInactiveUser = 45,
        ExternalLoginSignInActiveUserWithoutOrg = 46,

        ExternalLoginCompaniesNoMatchingWithEmail = 47,
        ExternalLoginEltariaAccountExistsWithEmail = 48,
        ExternalLoginEltariaAccountUserNotFound = 49,
        /// <summary>
        /// ExternalLoginAddNewExternalLogin at 50 is the general code for this operation, and 51 to
        /// 55 name its specific causes. Register follows the same shape, with 56 as the general
        /// code and 57 to 64 as its causes.
        /// </summary>
        ExternalLoginAddNewExternalLogin = 50,

        ExternalLoginAddNewExternalLoginMissingParameters = 51,

        ExternalLoginAddNewExternalLoginAuthCodeNotFound = 52,
        ExternalLoginAddNewExternalLoginInvalidData = 53,
        ExternalLoginAddNewExternalLoginAlreadyConnectedToUser = 54,
        ExternalLoginAddNewExternalLoginAlreadyConnectedToOther = 55,
        ExternalLoginRegister = 56,

        ExternalLoginRegisterMissingParameters = 57,
        ExternalLoginRegisterNoEltariaAccountExistsWithEmail = 58,
        ExternalLoginRegisterCompaniesNoMatchingWithEmail = 59,
        ExternalLoginRegisterUserCreationFailed = 60,
        ExternalLoginRegisterExpiredOrInvalidRegistationKey = 61,
        ExternalLoginRegisterExternalLoginAlreadyAttachedToSomeone = 62,
        ExternalLoginRegisterUserAlreadyExits = 63,
        ExternalLoginRegisterGroupsOnRegistrationValidationError = 64,
        ExternalLoginMandatoryCountryCodeValidationError = 65,
        ExternalLoginGetInfos = 66,
        ExternalLoginGetInfosInvalidProvider = 67,
        ExternalLoginGetInfosErrorLoadingProperties = 68,
        ExternalLoginGetInfosPropertyNotSet = 69,
        ExternalLoginRemoveConnection = 70,
        /// <summary>
        /// 71 and 72 concern cached responses. They sit between the external-login group and the
        /// Register codes at 73 to 75.
        /// </summary>
        CachedSigninResponseNotFound = 71,
        ErrorCachingResponses = 72,
        RegisterRegisterEmail = 73,
        RegisterValidateCode = 74,
        RegisterRegister = 75,
        /// <summary>
        /// LeaderboardsGet at 76 is still in use, while 78 and 79 with the same prefix are
        /// obsolete. UserSummary at 77 lies between them.
        /// </summary>
        LeaderboardsGet = 76,
        UserSummary = 77,
        /// <summary>
        /// Obsolete members keep their numbers so that older clients still decode them. Their
        /// values must not be given to new codes.
        /// </summary>
        [Obsolete]
        LeaderboardsGetCompany = 78,

        [Obsolete]
        LeaderboardsGetPersonal = 79,

        /// <summary>
        /// Mobile application codes take 80 to 84, and the notification codes follow at 85 to 97.
        /// </summary>
        MobileApplicationGetUpdateInfos = 80,
        MobileApplicationGetCurrentVersion = 81,
        MobileApplicationGetConfig = 82,
        MobileApplicationGetLatestVersion = 83,
        MobileApplicationGetBuildConfig = 84,
        NotificationsList = 85,
        NotificationsListByCompany = 86,
        NotificationsMarkAsRead = 87,
        NotificationsClickDetail = 88,
        NotificationsClickToast = 89,
        NotificationsMarkAsReadNotFound = 90,
        NotificationsCount = 91,
        NotificationsCompanyUnknow = 92,
        NotificationsLogClickContentItem = 93,
        NotificationsArchive = 94,
        NotificationsArchiveList = 95,
        NotificationsReadBulk = 96,
        NotificationsSend = 97,
        /// <summary>
        /// Post codes run 98 to 114 and mix the Posts and Post prefixes. A name match on Posts
        /// alone would miss 104 and 107 to 114.
        /// </summary>
        PostsGetListBySocialNetwork = 98,
        PostsGetListByPublicChannel = 99,
        PostsGetMyEltaria = 100,
        PostsGetNews = 101,
        PostsGetMyBookmarks = 102,
        PostsGetListByNotification = 103,
        PostGet = 104,
        PostsGetComments = 105,
        PostsAddComment = 106,
        PostGetOgTags = 107,
        PostGetLinkPrevisuData = 108,
        PostPicking = 109,
        PostRecommandations = 110,
        PostAddReaction = 111,
        PostDeleteReaction = 112,
        PostGetReaction = 113,
        PostGetGridPostByIds = 114,
        /// <summary>
        /// Share failures come in two groups. The SocialShareService* values are reported by the
        /// share service. The SocialException* values further down carry the same kinds of cause
        /// for social exceptions.
        /// </summary>
        SocialShareBadRequest = 115,
        SocialShare = 116,
        SocialShareService = 117,
        SocialShareServiceNoAssociatedAccount = 118,
        SocialShareServiceNeedPermission = 119,
        SocialShareServiceNeedReconnection = 120,
        /// <summary>
        /// This group mirrors many of the SocialShareService* causes under separate numbers. A
        /// client that handles one cause may need to handle both values.
        /// </summary>
        SocialShareServiceUnknow = 121,
        /// <summary>
        /// Share causes are mirrored in the social exception group. For example, a daily limit is
        /// 122 here and 149 there, and a rate-limit error is 124 here and 152 there.
        /// </summary>
        SocialShareServiceDailyLimitReached = 122,
        SocialShareServiceGotErrorFromApi = 123,
        SocialShareServiceGotErrorFromApiRateLimit = 124,
        SocialShareServiceSocialActionNotimplemented = 125,
        SocialShareServiceSocialActionMultinetworkNotimplemented = 126,
        /// <summary>
        /// Token and network causes pair the same way: 127 with 155, and 129 with 157.
        /// </summary>
        SocialShareServiceTokenInvalid = 127,
        SocialShareServiceSourceAccountUnknow = 128,
        SocialShareServiceUnknowNetwork = 129,
        SocialShareServiceSourcePostNotFound = 130,
        SocialShareServiceGotPrivacyErrorFromApi = 131,
        SocialShareServiceErrorWithReconnectPopin = 132,
        SocialShareServiceCrossSharingForbidden = 133,
        SocialShareServiceSocialActionExists = 134,
        SocialShareServicePostScheduleError = 135,
        /// <summary>
        /// The comment causes 136 and 137 match 165 and 166 in the exception group. 138 and 139
        /// have no counterpart there.
        /// </summary>
        SocialShareServiceCommentsRequired = 136,
        SocialShareServiceCommentIsTooLong = 137,
        SocialShareServiceCommentIsOffensive = 138,
        SocialShareServiceCustomMessage = 139,
        /// <summary>
        /// Like codes 140 to 145 follow the same general-then-service pattern as share: 140 to 142
        /// are general, and 143 to 145 name causes.
        /// </summary>
        SocialLikeBadRequest = 140,
        SocialLike = 141,
        SocialLikeService = 142,
        SocialLikeServiceSourceAccountUnknow = 143,
        SocialLikeServiceSourcPostNotFound = 144,
        SocialLikeServiceNoAssociatedAccount = 145,
        /// <summary>
        /// The exception group spans 146 to 166. SocialExceptionUndefined (146) and
        /// SocialExceptionUnknowError (147) are two separate members, so a client must handle each
        /// value.
        /// </summary>
        SocialExceptionUndefined = 146,
        SocialExceptionUnknowError = 147,
        SocialExceptionSocialActionPostNotFound = 148,
        SocialExceptionDailyLimitReached = 149,
        SocialExceptionErrorWithConnectPopin = 150,
        SocialExceptionGotErrorFromApi = 151,
        SocialExceptionGotErrorFromApiRateLimit = 152,
        SocialExceptionNotImplemented = 153,
        SocialExceptionMultiNetworkNotImplemented = 154,
        SocialExceptionTokenInvalid = 155,
        SocialExceptionAccountNotFound = 156,
        SocialExceptionUnknowNetwork = 157,
        SocialExceptionPostNotFound = 158,
        SocialExceptionGotPrivacyErrorFromApi = 159,
        /// <summary>
        /// The scope errors 160 and 161 exist only in this group; no SocialShareService code
        /// carries a scope cause.
        /// </summary>
        SocialExceptionGotScopeError = 160,
        SocialExceptionGotScopeReconnectError = 161,
        SocialExceptionCrossSharingForbidden = 162,
        SocialExceptionActionAlreadyExists = 163,

        SocialExceptionPostScheduleError = 164,

        SocialExceptionCommentRequired = 165,
        SocialExceptionCommentTooLong = 166,
        /// <summary>
        /// Team and team-invitation codes take 167 to 170, and the user codes begin at 171.
        /// </summary>
        TeamsGet = 167,
        TeamsGetUserTeam = 168,
        TeamsGetAll = 169,
        TeamInvitationsUserTeamInvitations = 170,
        UserGet = 171,
        UserGetUserAuthorizedCompanies = 172,
        UserGetDto = 173,
        UserGetCurrentUserYammerGroups = 174,
        NewToken = 175,
        UserDetailPage = 176,

        UserGetCountries = 177,
        UserGetCurrentCountry = 178,
        UserRequestResetPassword = 179,
        UserUpdateForgottenPassword = 180,

        /// <summary>
        /// These three admin codes, 181 to 183, each end in UnknownError. Each is its own value,
        /// distinct from the general UnknownError at -1.
        /// </summary>
        GetMembersListUnknownError = 181,
        ToggleUserAdminRightsUnknownError = 182,
        ToggleUserActivationUnknownError = 183,

        /// <summary>
        /// The Current* and content-language codes form one block. The trailing "Error" is part of
        /// each name.
        /// </summary>
        CurrentError = 184,
        CurrentCompanyError = 185,
        CurrentUserCompaniesError = 186,
        CurrentUserMailPreferencesError = 187,
        CurrentUserChannelsError = 188,
        AvailableContentLanguagesError = 189,
        CurrentUserContentLanguagesError = 190,
        SaveUserContentLanguagesError = 191,

        /// <summary>
        /// User groups at 192 and the profile codes at 193 to 195 come just before the UGC codes,
        /// which run 196 to 205. Another UGC code, UgcCannotBePublishedNow, was appended at 414.
        /// </summary>
        UserGroups = 192,
        UserProfileGet = 193,
        UserProfileSetSettings = 194,
        UserProfilePictures = 195,
        UgcSubmit = 196,
        UgcSubmitNoChannels = 197,
        UgcSubmitOnlyOneChannel = 198,
        UgcSettings = 199,
        /// <summary>
        /// Despite the question-style name, this is an error code like the others and not a boolean
        /// result.
        /// </summary>
        IsUgcLimitReached = 200,
        UgcValidation = 201,
        UgcRefusal = 202,
        UgcLinkAlreadyExists = 203,
        UgcUpdate = 204,
        UgcPatch = 205,
        /// <summary>
        /// Embedded app codes fill 206 to 216. Authentication comes first (206 to 211), then the
        /// info lookup at 212, registration at 213 to 215 and the version check at 216.
        /// </summary>
        EmbeddedAppAuthentication = 206,
        EmbeddedAppAuthenticationMissingCompany = 207,
        EmbeddedAppAuthenticationEmptyRequest = 208,
        EmbeddedAppAuthenticationBadRequest = 209,
        EmbeddedAppAuthenticationBadUserMailDomain = 210,
        EmbeddedAppAuthenticationConfigurationError = 211,

        EmbeddedAppInfosNotFound = 212,

        EmbeddedAppRegistration = 213,
        EmbeddedAppRegisterMissingParameters = 214,
        EmbeddedAppRegisterUserCreationFailed = 215,
        EmbeddedAppVersionOutDated = 216,
        /// <summary>
        /// The name starts with "Success", yet the value is still sent through the error-code
        /// field.
        /// </summary>
        SuccessWpCheckCode = 217,
        /// <summary>
        /// The click codes 218 and 219 follow the share and like pattern: a general code followed
        /// by a Service code.
        /// </summary>
        SocialClick = 218,
        SocialClickService = 219,

        TooManyLoginAttempts = 220,

        NoBiometricsRegistered = 221,

        ShareGetDisplayInfos = 222,
        ShareGetAppPopinConfig = 223,
        ShareGetShareLink = 224,
        /// <summary>
        /// The authorization request URL codes, 225, 226 and 230, are split around the sign-in and
        /// token codes at 227 to 229.
        /// </summary>
        AuthorizationRequestUrlUnknownProvider = 225,
        AuthorizationRequestUrlProviderDoesntSupportAuthozationRequest = 226,
        GetSignIn = 227,
        GetTokenSignIn = 228,
        GetAuthenticationToken = 229,

        GetAuthorizationRequestUrlForProvider = 230,
        /// <summary>
        /// The invitation-validity codes continue at 338 to 340. Code that groups them must include
        /// both ranges.
        /// </summary>
        AuthenticationSignin = 231,
        AuthenticationSigninMissingParameters = 232,
        AuthenticationSigninUnauthorizedResponse = 233,
        AuthenticationSigninInvalidProviderOrAccessToken = 234,
        AuthenticationSigninInvalidFacebookToken = 235,
        AuthenticationSignInProviderNotAllowedForUser = 236,
        AuthenticationSignInInactiveUser = 237,
        AuthenticationSignInActiveUserWithoutOrg = 238,

        /// <summary>
        /// 239 and 240 have no ExternalLogin counterpart, unlike 232 to 238.
        /// </summary>
        AuthenticationSignInExternalLoginNotFound = 239,
        AuthenticationSigninProviderNotAllowedForSigin = 240,

        /// <summary>
        /// 241 is the last sign-in cause. 242 and 243 are the sign-up and register operations.
        /// </summary>
        AuthenticationSigninLoginOrPasswordError = 241,
        AuthenticationSignUp = 242,
        AuthenticationRegister = 243,

        EaScoreUserScore = 244,
        EaScoreUserCompanyAvgScore = 245,

        /// <summary>
        /// From 246 to 335 the codes run as one unbroken sequence across many admin and feature
        /// areas, each area in adjacent numbers.
        /// </summary>
        SocialAccountFollowersB2B = 246,
        SocialAccountFollowersB2C = 247,
        BadgesAdmin = 248,
        Badges = 249,
        SendInvitation = 250,
        ResendInvitation = 251,
        CancelInvitation = 252,
        InvitationList = 253,
        InvitationAdminList = 254,
        InvitationFilters = 255,
        AdminInvitationSent = 256,
        AdminExternalInvitationSent = 257,
        CancelReminders = 258,
        SendFromFile = 259,
        InvitationSettings = 260,
        ActionCustomAdmin = 261,
        AnswerFlashPoll = 262,
        SocialWallsAdmin = 263,
        AddCategory = 264,
        RemoveCategory = 265,
        GiftsAdmin = 266,
        InvitationValidityMismatchTargetUser = 267,
        InvitationValidityAlreadyValidated = 268,
        InvitationValidityInvalidKey = 269,
        UserPublishingSubmit = 270,
        ChangeUserPasswordAdminsAdmin = 271,
        ForgottenUserPasswordAdmin = 272,
        /// <summary>
        /// LicenseValidityInvalidKey (273) is a separate prefix from InvitationValidityInvalidKey
        /// (269), so matching one never catches the other.
        /// </summary>
        LicenseValidityInvalidKey = 273,
        /// <summary>
        /// The RequestJoinCompany causes fill 274 to 281, and the group has no general code of its
        /// own.
        /// </summary>
        RequestJoinCompanyBadRequest = 274,
        RequestJoinCompanyInvalidInvitationKey = 275,
        RequestJoinCompanyAlreadyValidate = 276,
        RequestJoinCompanyGuestEmailMismatch = 277,
        RequestJoinCompanyGuestUserUnknown = 278,
        RequestJoinCompanyAlreadyInHostcompany = 279,
        RequestJoinCompanyInvalidPermalink = 280,
        RequestJoinCompanyNotEligibleOnPermalink = 281,
        ConnectorAdminBotConfig = 282,
        FilterRuleComponent = 283,
        MediaViewerComponent = 284,
        CommunicationAdmin = 285,
        NewsletterAdmin = 286,
        /// <summary>
        /// UserGroups codes 287 to 293 continue much later at 394 to 396, with edit, admin and
        /// admin export.
        /// </summary>
        UserGroupsRegister = 287,
        UserGroupsJoin = 288,
        UserGroupsProfile = 289,
        UserGroupsMember = 290,
        UserGroupsMemberListFilters = 291,
        UserGroupsStats = 292,
        UserGroupsLeaderboard = 293,
        GetPaidMediaData = 294,
        GetPaidMediaSettings = 295,
        UpdatePaidMediaSettings = 296,
        GetMemberEngagementData = 297,
        GetGlobalActivityData = 298,
        GetGlobalActivityDetailedData = 299,
        /// <summary>
        /// Offboarding takes 300 to 307: config first, then confirm, then the process queries and
        /// cancellations.
        /// </summary>
        OffboardingGetConfig = 300,
        OffboardingUpdateConfig = 301,
        OffboardingConfirm = 302,
        OffboardingGetProcesses = 303,
        OffboardingGetProcessDetails = 304,
        OffboardingGetUserProcesses = 305,
        OffboardingCancelProcess = 306,
        OffboardingCancelUserProcess = 307,
        GetReactions = 308,
        /// <summary>
        /// Room codes run 309 to 320, and share link and image follow at 321 and 322. The chat
        /// backup and key bundle codes resume at 327 to 331, and managed rooms at 332 to 335.
        /// </summary>
        CreateRoom = 309,
        GetRooms = 310,
        UpdateRoomName = 311,
        UpdateRoomPicture = 312,
        JoinRoom = 313,
        LeaveRoom = 314,
        CountryComponent = 315,
        GetParticipantsList = 316,
        MuteRoom = 317,
        GetRoomDetail = 318,
        GetRoomMessages = 319,
        GetRoomMessageUnreadCount = 320,
        ShareLink = 321,
        ShareImage = 322,
        GetDocumentDownloadUrl = 323,
        AudienceAdmin = 324,
        WhiteListedUsers = 325,
        AudienceAdminExport = 326,
        GetChatBackup = 327,
        UploadChatBackup = 328,
        GetPreKeyBundle = 329,
        UploadPreKeyBundle = 330,
        GetIdentity = 331,
        ManagedRoomsList = 332,
        ManagedRoomsAdd = 333,
        ManagedRoomsGet = 334,
        ManagedRoomsChangeState = 335,

        /// <summary>
        /// These two sit apart from the RequestAccess code at 6. A check by value range will not
        /// find them together.
        /// </summary>
        RequestAccessUsernameMissing = 336,
        RequestAccessUsernameFormatInvalid = 337,

        InvitationValidityKeyNotFound = 338,
        InvitationValidityCanceled = 339,
        InvitationValidityExpired = 340,

        /// <summary>
        /// GetPollContext at 341 stands alone. Stats and analytics codes then run 342 to 359, with
        /// GroupsFilter at 346 and Leads at 358 inside the run.
        /// </summary>
        GetPollContext = 341,
        Stats = 342,
        FiltersStats = 343,
        StatsOneDimension = 344,
        TopStats = 345,

        GroupsFilter = 346,

        CategoryStatsTotal = 347,
        StatsTotal = 348,

        GridStats = 349,
        GridDetailsStats = 350,
        GridAggregationStats = 351,
        ExportGridStats = 352,
        StatsPermissions = 353,
        UserEngagementStats = 354,

        GetAnalyticsSettings = 355,
        SetAnalyticsSettings = 356,

        SetAnalyticsTimezoneSetting = 357,
        Leads = 358,
        DownloadStatsExport = 359,
        ListMandatoryNotifications = 360,
        NotificationReadReceipt = 361,
        GenerateExport = 362,
        GetDownloadUriRawData = 363,
        GetExports = 364,
        GetQuizzContext = 365,
        MyAppsAdmin = 366,
        ScimGetConfig = 367,
        ScimUpdateConfig = 368,
        GetPromotedItems = 369,
        UpdatePromotionStatus = 370,
        /// <summary>
        /// Sharepoint folder codes take 371 to 376 and continue with previews at 382 and 383. The
        /// drive codes are 384, 385 and 397, with an item preview at 387.
        /// </summary>
        SharepointFoldersList = 371,
        SharepointFoldersAdd = 372,
        SharepointFoldersGet = 373,
        SharepointFoldersGetSpecific = 374,
        SharepointFoldersDelete = 375,

        SharepointFoldersPatch = 376,
        AddPostTag = 377,
        StreamsList = 378,

        RequiredFieldSettings = 379,
        GetMemberByIdUnknownError = 380,
        AudienceAdminExportUsers = 381,
        SharepointFoldersPreview = 382,
        SharepointFoldersPreviewById = 383,
        GoogleDriveAdd = 384,
        GoogleDriveDelete = 385,
        /// <summary>
        /// OpenAI codes are split into 386, 388 to 391 and 398 to 404, with unrelated codes between
        /// them.
        /// </summary>
        OpenAIGeneratedContent = 386,
        OneDriveItemPreview = 387,
        OpenAIGetPromptAndParameters = 388,
        OpenAIAddUpdatePrompt = 389,
        OpenAIAddUpdateParameters = 390,
        OpenAIServiceProvider = 391,
        TwitterConnectV1Required = 392,
        AddToQueueAlreadyScheduled = 393,
        UserGroupsEdit = 394,

        UserGroupsAdmin = 395,
        UserGroupsAdminExport = 396,
        GoogleDriveRename = 397,
        OpenAIGetToneForPopinCop = 398,
        OpenAIGetToneChoicesPerCop = 399,
        OpenAISaveToneChoices = 400,
        OpenAIUpdateOrderToneChoices = 401,
        OpenAIDeleteToneChoices = 402,
        OpenAIGetDefaultToneIds = 403,
        OpenAIUpdateTone = 404,

        /// <summary>
        /// This code is the highest authentication-related value. Keep it apart from the
        /// AuthenticationSignin block at 231 to 241 when mapping codes by range.
        /// </summary>
        AuthenticationSigninMfaRequired = 405,

        /// <summary>
        /// The codes after this one continue from 407; the next new code should be 415.
        /// </summary>
        GetUserSynchronizationProcessImport = 406,
        /// <summary>
        /// 407 to 410 are general access and network codes, yet they sit in the positive range,
        /// apart from FeatureUnauthorized at -2. HttpStatusCodeForbidden (408) and Unauthorized
        /// (409) are distinct values.
        /// </summary>
        AccountUserActionForbidden = 407,
        HttpStatusCodeForbidden = 408,
        Unauthorized = 409,
        UnhandledNetworkException = 410,
        DailyReactionLimitReached = 411,
        InstagramBusinessAccountNeeded = 412,
        KindAlreadyUsed = 413,
        /// <summary>
        /// UgcCannotBePublishedNow belongs with the UGC codes at 196 to 205 but was appended at
        /// 414, far from them, so a range test on 196 to 205 misses it.
        /// </summary>
        UgcCannotBePublishedNow = 414
    }
}
