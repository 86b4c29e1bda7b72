/*
 * Lists the company setting keys that the front end reads and writes, each tied to a fixed integer
 * that is persisted and exchanged, so a member's number is its identity and its name is only a
 * label. Numbering runs in blocks: an explicit value starts each block and implicit increments
 * continue it. Several blocks are declared out of numeric order, so a member's value cannot be
 * read from its position alone. Retired keys stay in place under Obsolete, which keeps their
 * numbers taken and lets stored values still map to a name.
 */
using Renlaro.ZalreTix.Entities.Company;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies
{
    /// <summary>
    /// The values are stored and sent as numbers, so never renumber a member. Explicit restarts
    /// reorder blocks; after each one the following members count up from it.
    /// </summary>
    public enum FrontCompanySettingName
    {
        /// <summary>
        /// No member is 0, so default(FrontCompanySettingName) or an unset field matches no
        /// setting. The implicit members after this one take 2 through 14.
        /// </summary>
        InviteExternalUsers = 1,
        FacebookNumberOfMonthsForOldestWallPosts,
        AdminsCanCreateEltariaPosts,
        PublicChannel_Option,
        PublicChannel_AllowedDomains,
        PublicChannel_GaTrackCodeOption,
        CustomLaunchPageInvitationUrl, // custom launch page, used for create-accounts that need to fill extra-form fields values during process (must be used in conjunction with AdminInvitationWelcomeController)
        IsDynamicChannelsOptionEnabled,
        /// <summary>
        /// Obsolete members still occupy their slot. Removing NbDaysMaxForCopNews (9) would move
        /// AdminsCanImportEltariaPosts from 10 to 9 and shift every later member down, as far as
        /// EmailsFontCssColor, which ends this run at 14.
        /// </summary>
        [Obsolete("Avec cosmos, plus de construction et tout est présent dans cette chaine")]
        NbDaysMaxForCopNews,
        AdminsCanImportEltariaPosts,
        [Obsolete("Migré en LeaderboardConfigDTO")]
        DefaultLeaderboardLimit,
        IsWallInvitationOn,
        EmailsBackgroundCssColor,
        EmailsFontCssColor,

        /// <summary>
        /// Explicit 23 starts this block, so it runs 23 to 28 even though it is declared before 15.
        /// </summary>
        EmailsWorkerGlobalBackgroundCssColor = 23,
        EmailsWorkerPrimaryBackgroundCssColor,
        EmailsWorkerSecondaryBackgroundCssColor,
        EmailsWorkerPrimaryFontCssColor,
        EmailsWorkerSecondaryFontCssColor,
        /// <summary>
        /// EmailsWorkerBellFilePath closes this block at 28. An implicit member added after it
        /// would take 29, which AllowCommentEditingOnShare already holds. C# accepts duplicate enum
        /// values, so the clash would compile and both names would map to 29.
        /// </summary>
        EmailsWorkerBellFilePath,

        /// <summary>
        /// Jumps back to 15, so this block runs 15 to 22 and must not overlap the 23 block.
        /// </summary>
        HtmlFooterForEmails = 15,
        LaunchPageForLogOut, // custom launch page, used for logout-launch-page (must be launch-page id, or invitation link)
        HtmlFooterForApp,
        CustomCssStyleForApp,
        IsAppFooterUsedForLaunchPage,
        [Obsolete("Code supprimé")]
        IsSocialAccountTargetingEnabled,
        [Obsolete("Code supprimé")]
        IsLeadGenFormOptionEnabled,
        /// <summary>
        /// AppRootUrl closes the block at 22. An implicit member inserted after it would get 23 and
        /// silently alias EmailsWorkerGlobalBackgroundCssColor.
        /// </summary>
        AppRootUrl,

        /// <summary>
        /// Resumes at 29, just after the block ending at 28.
        /// </summary>
        AllowCommentEditingOnShare = 29,
        AllowCrossSharing,
        AllowPostShareSchedulingMaxDays,
        IsVkShareButtonsDisplayOn,

        /// <summary>
        /// From here each block opens with an explicit value one above the previous block's last
        /// member: 33 follows IsVkShareButtonsDisplayOn at 32, and 38 follows
        /// CompanySerializedMailsSettings at 37. The explicit numbers pin each run's start, so
        /// inserting a member inside one run cannot spill into the next.
        /// </summary>
        OpenEltariaCode = 33,
        SupportEmail,
        JoinWelcomeMessage,
        CanAddHighlightCampaigns,
        CompanySerializedMailsSettings,

        EmailSenderAddress = 38,
        AllowDailyLimitAction,
        OutDatedPostTimeLimit, // deprecated to KeepPostItemForOutdatedTimeLimitInDays
        IsContentCreationOn,
        UserSelectChannelsInRegisterProcess,

        LicenceMode = 43,
        IsDisplayOnForUserEmailDomainOnLeaderboard,
        [Obsolete("Supprimé du code")]
        IsRadiumOneEnabled,
        [Obsolete("Supprimé du code")]
        RadiumOneApiAccessToken,
        IsUscUploadMediasOptionEnabled,

        AllowAdminToShareOnCompanyPage = 48,
        UscUploadMediaOptionPolicyText,
        OptInNotificationsInSignUpProcess,
        IsCurataSonAddEnabled,
        [Obsolete("Supprimé du code")]
        RadiumOneManualApiKey, //just a stock property (enum value) no code
        IsYammerSonAddEnabled, //just a stock property (enum value) no code

        EmailSenderDisplayName = 54,
        PostInNewsCacheExpirationInDays,
        [Obsolete("Migré en LeaderboardConfigDTO")]
        IsLeaderboardHidden,
        [Obsolete("migré en privacy settings => CountryField = 11")]
        EnableUserCountryField,
        UgcShareMode,
        IsChannelCategoryModeOn,

        AutovalidUgc = 60,
        [Obsolete("Migré en LeaderboardConfigDTO")]
        IsLeaderboardDisplayForcedForAdmins,
        QuickCreatePostSocBtnList,
        IsEltariaActionsMenuDisplayedForAdmins,
        SelectSocialNetworkInRegisterProcess,

        ShowCreateAccountSummaryInRegisterProcess = 65,
        PostAsYourOwnMode,
        IsPostDetailRedirectEnabledWhenNoExtractWasFound,
        [Obsolete("Plus d'autofill donc cela n'a pas de sens")]
        IsTwitter140AutoCutOn,
        IsCategoryDisplayed,

        /// <summary>
        /// The attribute belongs to QuarterBeginDate, which also carries the explicit 70 that
        /// anchors this block. Removing it would mean giving ShareTrackingParameters an explicit 71
        /// to keep it and the three members after it at their numbers.
        /// </summary>
        [Obsolete("Plus utilisé")]
        QuarterBeginDate = 70,
        ShareTrackingParameters,
        IsShareTrackingEditable,
        IsSocIdAddedToSharedUrl,
        IsSamEnabled,

        IsSearchInternalContentEnabled = 75,
        IsCreatedContentLinkEditableForSharePopin,
        MaxSocialAccountsCount,
        IsMaxSocialAccountsCountUnlimited,
        [Obsolete]
        IsSearchForFrontEnabled,

        /// <summary>
        /// FacebookShareDefaultCaption anchors the block at 80 in the same way. Without it,
        /// IsSearchForExternalContentEnabled would need an explicit 81 to keep 81 to 84 in place.
        /// </summary>
        [Obsolete("l'API Facebook ne le permet plus")]
        FacebookShareDefaultCaption = 80,
        [Obsolete]
        IsSearchForExternalContentEnabled,
        IsDashboardSacScoringFilterUseless,
        IsUserEaScoreEnabled,
        IsLeadsEnabled,

        IsSharePointsCompanyPageOn = 85,
        IsBadgeEnable,
        AppTemplate,
        [Obsolete("Toujours actif")]
        IsMentionEnabled,
        ImportMailsInNewsletterWithoutDomainFilter,

        [Obsolete("Migré en LeaderboardConfigDTO")]
        LastLeaderboardResetDate = 90,
        [Obsolete("Migré en LeaderboardConfigDTO")]
        LastLeaderboardTomorrowResetDate,
        IsBadgeAdminAccessAllowed,
        IsUserDetailPageEnabled,
        [Obsolete]
        IsQuizzEnabled,

        IsScoopitSonAddEnabled = 95,
        IsNewsFeedEnabled,
        DefaultChannel,
        ScoopitConsumerSettings,
        /// <summary>
        /// Explicit 100 leaves 99 unused.
        /// </summary>
        UgcChannelChoiceOption = 100,

        /// <summary>
        /// From 101 each of these three names carries its own explicit number, so their order in
        /// the source has no effect on their values.
        /// </summary>
        IsUgcChannelChoiceRequired = 101,
        IsUgcChannelChoiceOptional = 102,
        /// <summary>
        /// Only one of 101 to 103 applies, and the last one set wins.
        /// </summary>
        IsUgcChannelChoiceDisabled = 103, //Last one only (101-103)

        /// <summary>
        /// The 110 block runs to 114 and the 115 block to 117. That leaves 104 to 109 and 118
        /// without a member.
        /// </summary>
        MobileLaunchBackgroundUrl = 110,
        MobileLaunchPrimaryColorCode,
        MobileLaunchSecondaryColorCode,
        MobileLaunchDisplayName,
        MobileLaunchDisplayLogo,

        MobileLaunchTheme = 115,
        PostSocGhostPageTemplatePath,
        PostSocGhostPageCssUrl,

        HierarchicalGroupsEnabled = 119,
        AuthorizeMobileUgcModeration,

        /// <summary>
        /// This block runs 500 to 502, and then numbering goes back to 121.
        /// </summary>
        IsUscIdeaEnabled = 500,
        /// <summary>
        /// Implicit increments give 501 and 502. FacebookAutomatizationShowTextModification, at the
        /// end of the enum, takes 503 and continues straight after this block.
        /// </summary>
        IsUscImageEnabled,
        IsUscLinkEnabled,
        /// <summary>
        /// Resumes at 121 and 122, which sit beside the 119 block.
        /// </summary>
        OfficialAccountBonusMultiplyingFactor = 121,
        MaxTwitterAccountsCount,

        /// <summary>
        /// This block runs 123 to 127. Nothing is numbered 128 to 131, and
        /// EnableNativeSharesOnMobile takes 132.
        /// </summary>
        IsPostSuggestCrossOrgsEnabled = 123,
        IsDamdySonAddEnabled,
        IsPinterestSonAddEnabled,
        IsChannelAdminEnabled,
        [Obsolete]
        IsQuickPollEnabled, //deprecated en v2 (pas encore supprimée)

        EnableNativeSharesOnMobile = 132,

        IsLabMobileEnabled = 147,
        IsLabMobileNewHomeEnabled,
        IsLabMobileMyEltariaHomeEnabled,

        IsLiveEventPostTypeEnabled = 156,
        UserPublishingMode = 160,
        IsWechatMobileEnabled,
        IsChatRoomEnabled = 169,

        EnableCompetions = 170,
        /// <summary>
        /// The explicit values on these obsolete members keep 173 and 178 reserved. Dropping them
        /// would free those numbers, even though stored data may still hold them.
        /// </summary>
        [Obsolete("toujours en mode 2018 désormais... usage mobile à retirer pour nettoyage")]
        IsFacebookShareMode2018 = 173,
        [Obsolete("toujours faux... usage mobile à retirer pour nettoyage")]
        IsFacebookManagePagesDisabled = 178,

        InviteExternalUsersByMembers = 182,
        [Obsolete("Actif pour tous")]
        IsMobileCarouselsEnabled = 184,
        IsMobileUserDirectoryEnabled,
        IsMobileMultiUploadPhotoEnabled,
        /// <summary>
        /// Passing true makes any use of IsMobileVideoUploadEnabled a compile error rather than a
        /// warning. The member itself still holds 187, after 184, 185 and 186.
        /// </summary>
        [Obsolete("N'est plus utilisé - code supprimé", true)]
        IsMobileVideoUploadEnabled,

        /// <summary>
        /// Declared before EnableForests but numbered above it: 201 against 200.
        /// </summary>
        IsBookmarkChannelEnabled = 201,
        EnableForests = 200,
        MobileAllowGifUgc = 206,

        IsSMSEnabled = 208,
        IsMobileDiagnosticEnabled,
        ReportContentEnabled = 221,

        [Obsolete("Activé partout")]
        IsPollV2FeatureEnable = 224,

        IsPrivateChatEnabled = 232,
        /// <summary>
        /// The two obsolete entries keep 233 and 234, and UseNewReports after them is 235. Deleting
        /// either one would renumber UseNewReports.
        /// </summary>
        [Obsolete("Toujours utile mais mappé en privacy settings plutôt qu'en cop settings désormais, laissé ici pour rétro-compat et mappé depuis le service de privacy settings")]
        IsUserCommentRemovalEnabled,
        [Obsolete("Toujours utile mais mappé en privacy settings plutôt qu'en cop settings désormais, laissé ici pour rétro-compat et mappé depuis le service de privacy settings")]
        IsUserPostArchivingEnabled,
        UseNewReports,

        PrivacyProfileDeletionMode = 248,

        AreQuietHoursEnabled = 251,
        AreChatGifEnabled = 253,

        IsMediaLibraryEnabled = 257,

        IsQuizzV2FeatureEnable = 260,
        /// <summary>
        /// IsEncryptedChatEnabled takes 261 by increment from the explicit 260.
        /// </summary>
        IsEncryptedChatEnabled,

        IsMyAppsFeatureEnable = 265,

        IsShareCmsFeatureEnabled = 269,

        IsMobileChatAudioEnabled = 271,

        IsSMSAlertsEnabled = 284,
        IsMobileDndEnabled,

        IsKudosEnabled = 289,

        IsTrustedUserPasswordRecoveryEnabled = 303,

        IsMobileWallV2Enabled = 305,
        IsKudosSingleRecipientMode = 307,
        UserRequestEnabled,

        /// <summary>
        /// Obsolete here has no message and no error flag, so referring to IsNewPostDetailEnabled
        /// (313) still compiles with a warning.
        /// </summary>
        [Obsolete]
        IsNewPostDetailEnabled = 313,
        IsMobilePostV2Enabled = 318,

        ForceWalAndPostV2 = 330,

        EnableFastOnboarding = 333,

        ReportUserEnabled = 339,

        BlockUserEnabled = 349,

        EnableTwitterSharePlugin = 378,

        /// <summary>
        /// From 403 on, every member has its own explicit value, so this tail can be reordered
        /// without changing any number.
        /// </summary>
        MaximumAIGeneratedContentForPopinSession = 403,

        EnableExternalSearch = 412,

        EnableMS365Search = 419,

        EnabledAIGenerationForSharing = 433,
        /// <summary>
        /// 503 follows IsUscLinkEnabled at 502, so the 500 block and this run together use 500 to
        /// 507 with no gap or overlap.
        /// </summary>
        FacebookAutomatizationShowTextModification = 503,
        LinkedinPostLinkSharingParameters = 504,
        PostLinkAllowModification = 505,
        PostUrlType = 506,
        /// <summary>
        /// At 507 this is the highest value in the enum, so 508 is the first number above every
        /// existing member.
        /// </summary>
        ShowPostLinkOptionOnShare = 507
    }
}
