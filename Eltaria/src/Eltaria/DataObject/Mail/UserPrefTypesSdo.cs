/*
 * Preference keys with explicit values 1 to 20, so an unset field, which holds 0, matches none of
 * them.
 */
namespace Eltaria.DataObject.Mail;

public enum UserPrefTypesSdo
{
    // EmailMy social network summary 
    DailyDigestSummaryEmail = 1,

    /// <summary>
    /// The first two keys are 1 and 2, one above MailPreferenceTypeSdo's 0 and 1 for the same
    /// names.
    /// </summary>
    DailyNewPostsSummaryEmail = 2,

    UserDetailPageSectionGeneral = 3,

    UserDetailPageSectionBadge = 4,

    UserDetailPageSectionUgc = 5,

    UserDetailPageSectionComment = 6,

    UserDetailPageSectionSocialAccount = 7,

    UserDetailPageSectionBio = 8,

    UserDetailPageSectionGeneralEmail = 9,

    IsUsingSeachForWallPosts = 10,

    UserDetailPageSectionTrees = 11,

    UserDetailPageSectionLastSharedPosts = 12,

    UserDetailPageSectionUserFeed = 13,

    UserDetailPageSectionScheduledShares = 14,
    UserDetailPageSectionMiniDashboard = 15,
    UserDetailPageSectionMyMedias = 16,
    UserDetailPageSectionMobileApp = 17,
    UserDetailPageSectionKudos = 18,
    UserDetailPageSectionAdditionalInformation = 19,
    /// <summary>
    /// This is the highest value; a new key would take 21, and reusing a value would make two keys
    /// equal.
    /// </summary>
    UserDetailPageSectionBonusly = 20,
}
