/*
 * Data holders for a live-event step change: ids, change time, old and new LiveEventStep values,
 * and a player-refresh flag. The two label properties are computed on every read from the enum
 * values, so they always match the current OldState and NewState. A derived worker variant adds a
 * targeted user list but is marked obsolete as an error.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post.Live;

namespace Eltaria.DataObject.Push.Payload
{
    public class LiveStateStepUpdatedPayloadSdo
    {
        public Guid PotId { get; set; }
        public Guid CopId { get; set; }

        public DateTime ChangedAt { get; set; }

        public LiveEventStep OldState { get; set; }

        /// <summary>
        /// Read-only and computed on each get from OldState.ToString(), so setting OldState changes
        /// this label too; it has no setter of its own.
        /// </summary>
        public string OldStateLabel => OldState.ToString();

        public LiveEventStep NewState { get; set; }

        public bool ShouldRefreshPlayerOnLiveStart { get; set; }

        /// <summary>
        /// Same pattern as OldStateLabel: derived from NewState on each read.
        /// </summary>
        public string NewStateLabel => NewState.ToString();
    }

    /// <summary>
    /// Obsolete with error set to true, so any code that refers to this type fails to compile; the
    /// message is just the class name.
    /// </summary>
    [Obsolete(nameof(LiveStateStepUpdatedWorkerPayloadSdo), true)]
    public class LiveStateStepUpdatedWorkerPayloadSdo : LiveStateStepUpdatedPayloadSdo
    {
        public List<Guid> TargetedUsrIds { get; set; }
    }
}
