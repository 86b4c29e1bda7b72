using System.Linq;
using Eltaria.DataObject.UserPublishing;

namespace Eltaria.DataObject.UserPublishing
{
    /// <summary>
    /// Extension class <see cref="UserPublishingItemStateSdo"/>.
    /// </summary>
    public static class UserPublishingItemStateSdoExtensions
    {
        /// <summary>
        /// Returns whether we allow a transition to <see cref="UserPublishingItemStateSdo.Archived"/> from the current state or not.
        /// </summary>
        /// <param name="upState">Current state.</param>
        /// <returns>Returns whether we allow a transition to <see cref="UserPublishingItemStateSdo.Archived"/> from the current state or not.</returns>
        public static bool CanBeArchived(this UserPublishingItemStateSdo upState)
        {
            // Only these three states may move to Archived, and every other state, including any
            // value added later, falls to false.
            switch (upState)
            {
                case UserPublishingItemStateSdo.Created:
                case UserPublishingItemStateSdo.ScheduleCancel:
                case UserPublishingItemStateSdo.ScheduleError:
                    return true;
                default:
                    return false;
            }
        }
    }
}
