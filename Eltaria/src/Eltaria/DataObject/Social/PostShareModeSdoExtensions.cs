/*
 * Treats both SCHEDULED and SCHEDULE_CANCELED as schedule requests; every other share mode returns
 * false.
 */
namespace Eltaria.DataObject.Social
{
    public static class PostShareModeSdoExtensions
    {
        public static bool IsScheduleRequest(this PostShareModeSdo postShareModeSdo)
        {
            return postShareModeSdo == PostShareModeSdo.SCHEDULED
                   || postShareModeSdo == PostShareModeSdo.SCHEDULE_CANCELED;
        }
    }
}
