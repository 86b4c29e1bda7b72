/*
 * Maps a request mode to an item cap. Day gives 999, Week gives 6, Month gives 3, and any other
 * mode gives -1. ScheduledPostListInRangeRequest uses this cap when MaxItemsByDay is zero.
 */
namespace Eltaria.DataObject.PostScheduled
{
    public static class PostSchedulingRequestModeExtensions
    {
        public static int GetTopAmount(this PostSchedulingRequestModeSdo mode)
        {   /* these take effect for "show all"*/
            switch (mode)
            {
                case PostSchedulingRequestModeSdo.Day: return 999;
                case PostSchedulingRequestModeSdo.Week: return 6;
                case PostSchedulingRequestModeSdo.Month: return 3;
                default: return -1;
            }
        }
    }
}
