/*
 * States of a user publishing item, from Created 0 through the schedule states to Archived 5.
 */
using System.Diagnostics.CodeAnalysis;

namespace Eltaria.DataObject.UserPublishing
{
    public enum UserPublishingItemStateSdo
    {
        Created = 0,
        Shared = 1,
        ScheduleError = 2,
        ScheduleCancel = 3,
        SchedulePlanned = 4,
        Archived = 5
    }
}
