/*
 * Wraps a single scheduled share job under a timer-elapsed type.
 */
namespace Eltaria.DataObject.Share
{
    public class ScheduledShareTimerElapsed
    {
        public ScheduledShareTimerElapsed()
        {
        }

        public ShareScheduledJobSdo ShareScheduledJob { get; set; }
    }
}
