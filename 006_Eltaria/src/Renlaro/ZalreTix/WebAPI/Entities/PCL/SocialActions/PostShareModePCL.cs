namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions
{
    /// <summary>
    /// These values may be stored or sent as numbers. ADD_TO_QUEUE is 3.
    /// </summary>
    public enum PostShareModePCL
    {
        NOW = 0,
        SCHEDULED = 1,
        SCHEDULE_CANCELED = 2,
        ADD_TO_QUEUE = 3
    }
}
