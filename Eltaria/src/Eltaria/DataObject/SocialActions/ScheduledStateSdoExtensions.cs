/*
 * Decides whether a scheduled item may be cancelled. Only PLANNED and ERROR qualify; every other
 * state returns false. A new two-item list is built on each call.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialActions
{
    public static class ScheduledStateSdoExtensions
    {
        public static bool CanBeCancelled(this ScheduledStateSdo state)
        {
            return new List<ScheduledStateSdo>()
            {
                ScheduledStateSdo.PLANNED,
                ScheduledStateSdo.ERROR
            }.Contains(state);
        }
    }
}
