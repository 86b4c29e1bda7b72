using System.ComponentModel;

namespace Eltaria.DataObject.EltariaSettings
{
    public enum EltariaSettingsKeysSdo
    {
        #region OptinRegister 0-100

        /// <summary>
        /// The Description is the settings key that is stored and looked up, not the member name.
        /// For example, SageAppDefaultRooUrl reads the key "saga_app_default_roo_url".
        /// </summary>
        [Description("freemium_auto_activation")]
        FreemiumAutoActivation, // 0

        /// <summary>
        /// Implicit ordinals run from 0 here up to AdminAccessSessionTTL = 14. Every member after
        /// that has an explicit value.
        /// </summary>
        [Description("freemium_forbidden_domains")]
        ForbiddenDomains, // 1

        [Description("freemium_notification_email")]
        FreemiumNotificationEmail, // 2

        [Description("freemium_activate_registration_process")]
        FreemiumActivateRegistrationProcess, // 3

        [Description("freemium_max_number_of_account_per_networks")]
        FreemiumMaxNumberOfSocialAccountsPerNetworks, // 4

        [Description("freemium_max_number_of_members")]
        FreemiumMaxNumberOfMembers, // 5

        [Description("can_check_if_google_likes_were_really_done")]
        CanCheckIfGoogleLikesWereReallyDone, // 6

        [Description("facebook_number_of_months_for_oldest_wall_posts")]
        FacebookNumberOfMonthsForOldestWallPosts, // 7

        [Description("facebook_picture_max_width")]
        FacebookPictureMaxWidth, // 8

        [Description("wall_max_post_total")]
        WallMaxPostTotal, // 9

        [Description("saga_app_default_roo_url")]
        SageAppDefaultRooUrl, // 10

        [Description("bs_player_id_en")]
        BsPlayerIdEn, // 11

        [Description("bs_player_id_fr")]
        BsPlayerIdFr, // 12

        [Description("admin_access_token_ttl")]
        AdminAccessTokenTTL, // 13

        [Description("admin_access_session_ttl")]
        AdminAccessSessionTTL, // 14

        /// <summary>
        /// Value 15 is unused, and 28 is skipped further down. A new key in this region should take
        /// a value that is still free, below 100.
        /// </summary>
        [Description("max_twitter_accounts_count")]
        MaxTwitterAccountsCount = 16,

        [Description("is_cleanup_page_opened")]
        IsCleanupPageOpened = 17,

        [Description("ifeelgoods_api_key")]
        IfeelgoodsApiKey = 18,

        /// <summary>
        /// Allow score matches on mobile
        /// </summary>
        [Description("allow_score_matches_on_mobile")]
        AllowScoreMatchesOnMobile = 19,

        [Description("ifeelgoods_sandbox_key")]
        IfeelgoodsSandboxKey = 20,

        /// <summary>
        /// Alert params send to admins by email for client support
        /// And remind them every tuesday for gift confirmation to fund application
        /// </summary>
        [Description("gift_alert_params")]
        GiftAlertParams = 21,

        /// <summary>
        /// Invitation and recruitment settings
        /// </summary>
        [Description("first_invitation_reminder_days")]
        FirstInvitationReminderDays = 22,// 22

        [Description("second_invitation_reminder_days")]
        SecondInvitationReminderDays = 23,// 23

        [Description("third_invitation_reminder_days")]
        ThirdInvitationReminderDays = 24,// 24

        [Description("invitation_minutes_before_resend")]
        InvitationMinutesBeforeResend = 25,// 25

        [Description("invitation_days_before_expiration")]
        InvitationDaysBeforeExpiration = 26,// 26

        [Description("feed_retrieval_failure_thresholds")]
        FeedRetrievalFailureThresholds = 27, // 27

        /// <summary>
        /// This key lists types excluded from AI sampling in the app. Its web API counterpart is
        /// 31.
        /// </summary>
        [Description("app_AI_sampling_excluded_types")]
        AppAISamplingExcludedTypes = 29, // 29

        [Description("providers_claims_logged")]
        ProvidersClaimsLogged = 30, // 30

        [Description("webApi_AI_sampling_excluded_types")]
        WebApiAISamplingExcludedTypes = 31, // 31

        /// <summary>
        /// FeedInactivePeriodThresholds = 32 is the last value used in the 0–100 region.
        /// </summary>
        [Description("feed_inactive_period_thresholds")]
        FeedInactivePeriodThresholds = 32,

        #endregion

        #region SocialNetworkSearch TTL 100-200
        /// <summary>
        /// Time for a twitter search cache
        /// </summary>
        [Description("searchTwitterTTL")]
        SearchTwitterTTL = 101,// 101

        /// <summary>
        /// Time for a facebook search cache
        /// </summary>
        [Description("searchFacebookTTL")]
        SearchFacebookTTL = 102,// 102

        /// <summary>
        /// Time for a linkedin search cache
        /// </summary>
        [Description("searchLinkedinTTL")]
        SearchLinkedinTTL = 103,// 103

        /// <summary>
        /// Time for a yammer search cache
        /// </summary>
        [Description("searchYammerTTL")]
        SearchYammerTTL = 104,// 104

        /// <summary>
        /// Time for a google search cache
        /// </summary>
        [Description("searchGoogleTTL")]
        SearchGoogleTTL = 105,// 105

        /// <summary>
        /// Time for a rss search cache
        /// </summary>
        [Description("searchRSSTTL")]
        SearchRSSTTL = 106,// 106

        /// <summary>
        /// Time for a instagram search cache
        /// </summary>
        [Description("searchInstagramTTL")]
        SearchInstagramTTL = 107,// 107

        /// <summary>
        /// Time for a YouTube search cache
        /// </summary>
        [Description("searchyoutubeTTL")]
        SearchYoutubeTTL = 108,// 108

        /// <summary>
        /// Time for a Xing search cache
        /// </summary>
        [Description("searchXingTTL")]
        SearchXingTTL = 109,// 109

        /// <summary>
        /// Time for a vkontakte search cache
        /// </summary>
        [Description("searchvKontakteTTL")]
        SearchVKontakteTTL = 110,// 110

        /// <summary>
        /// Time for a Renlaro Media center TTL
        /// </summary>
        [Description("searchBMCTTL")]
        SearchBMCTTL = 111,// 111

        /// <summary>
        /// Time for a viadeo search cache
        /// </summary>
        [Description("searchViadeoTTL")]
        SearchViadeoTTL = 112,// 112

        /// <summary>
        /// Time for a slideshare search cache
        /// </summary>
        [Description("searchSlideshareTTL")]
        SearchSlideshareTTL = 113,// 113

        /// <summary>
        /// Time for a searchPinterest search cache
        /// </summary>
        [Description("searchPinterestTTL")]
        SearchPinterestTTL = 114,// 114

        /// <summary>
        /// Time for a curata search cache
        /// </summary>
        [Description("searchCurataTTL")]
        SearchCurataTTL = 115,// 115

        /// <summary>
        /// Time for a scoopIt search cache
        /// </summary>
        [Description("searchScoopItTTL")]
        SearchScoopItTTL = 116,// 116

        /// <summary>
        /// Time for a feedly search cache
        /// </summary>
        [Description("searchFeedlyTTL")]
        SearchFeedlyTTL = 117,// 117

        /// <summary>
        /// Time for a FB Workplace search cache
        /// </summary>
        [Description("searchFacebookWorkplaceTTL")]
        SearchFacebookWorkplaceTTL = 118,// 118

        /// <summary>
        /// Time for a TikTok search cache
        /// </summary>
        [Description("searchTiktokTTL")]
        SearchTiktokTTL = 119,// 119

        #endregion

        #region Feature 200-300
        /// <summary>
        /// Activate the invitation reminder when > 0
        /// </summary>
        [Description("is_invitation_reminder_feature_on")]
        IsInvitationReminderFeatureOn = 202,// 202

        /// <summary>
        /// Activate Active check Username Validity On Externalogin Callback
        /// </summary>
        [Description("is_active_check_username_validity_on_externallogin_callback")]
        IsActiveCheckUsernameValidityOnExternaloginCallback = 203, // 203

        /// <summary>
        /// Activation of NPS survey in app
        /// </summary>
        [Description("nps_survey_settings")]
        NpsSurveySettings = 204,

        /// <summary>
        /// Activation of Reviews survey in app
        /// </summary>
        [Description("reviews_settings")]
        ReviewsSettings = 205,

        /// <summary>
        /// Activation of SB Heroes B2B profile
        /// </summary>
        [Description("is_sb_heroes_open")]
        IsSbHeroesOpen = 206,

        /// <summary>
        /// Values in the 200–300 region are explicit. Value 201 is unused, and 226 is the highest
        /// value taken.
        /// </summary>
        [Description("chat_audio_message_max_duration")]
        ChatAudioMessageMaxDuration = 207,

        [Description("mobile_video_max_upload_size")]
        MobileVideoMaxUploadSize = 208,

        [Description("mobile_image_max_upload_size")]
        MobileImageMaxUploadSize = 209,

        [Description("chat_document_max_upload_size")]
        ChatDocumentMaxUploadSize = 210,

        [Description("chat_max_participants_per_room")]
        ChatMaxParticipantsPerRoom = 211,

        [Description("linkedin_share_comment_max_length")]
        LinkedInShareCommentMaxLength = 212,

        /// <summary>
        /// The "mb" in these keys says the sizes are in megabytes. Separate UGC and admin keys
        /// exist for video and audio.
        /// </summary>
        [Description("max_file_size_mb_picture")]
        MaxFileSizeMbPicture = 213,

        [Description("max_file_size_mb_video")]
        MaxFileSizeMbVideo = 214,

        [Description("max_file_size_mb_video_ugc")]
        MaxFileSizeMbVideoUGC = 215,

        [Description("max_file_size_mb_video_admin")]
        MaxFileSizeMbVideoAdmin = 216,

        [Description("max_file_size_mb_audio")]
        MaxFileSizeMbAudio = 217,

        [Description("max_file_size_mb_audio_ugc")]
        MaxFileSizeMbAudioUGC = 218,

        [Description("max_file_size_mb_audio_admin")]
        MaxFileSizeMbAudioAdmin = 219,

        [Description("max_file_size_mb_document")]
        MaxFileSizeMbDocument = 220,

        [Description("wall_request_settings")]
        WallRequestSettings = 221,

        [Description("eltaria_asset_version")]
        EltariaAssetVersion = 222,

        [Description("linked_in_engine_params")]
        LinkedInEngineParams = 223,

        [Description("twitter_count_posts_to_grab_on_new_account")]
        TwitterCountPostsToGrabOnNewAccount = 224,

        [Description("maximum_images_to_generate_on_pdf")]
        PdfMaxImagesToGenerate = 225,

        [Description("max_file_size_mb_document_c4s")]
        MaxFileSizeMbDocumentC4S = 226,

        #endregion
    }
}
