/*
 * Ways a post share is carried out or changed, each with an explicit value from 0 to 15; NOW at 0
 * is the default, and the uppercase and PascalCase names share one numbering.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions
{
    public enum PostShareModePCL
    {
        NOW = 0,
        SCHEDULED = 1,
        SCHEDULE_CANCELED = 2,
        ADD_TO_QUEUE = 3,
        AlreadyShared = 4,
        Auto = 5,
        AutoOptions = 6,
        AutoShareSchedule = 7,
        Edit = 8,
        ManuallySave = 9,
        OnlyPostOnSocialNetwork = 10,
        ShareForDelegators = 11,
        ShareOnTwitter = 12,
        Unshare = 13,
        UpdateSchedule = 14,
        Validate = 15
    }
}
