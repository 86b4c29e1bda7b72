/*
 * Tracks a video share job on a social network. It holds the current and previous state and
 * progress, an error reason, creation and edit times, and a post key and link.
 */
using Eltaria.DataObject.Share.Video;
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class WorkerVideoShareChangedPayloadSdo
    {
        public Guid JobId { get; set; }
        public Guid CopId { get; set; }
        public Guid PotId { get; set; }
        public string PostTitle { get; set; }
        public Guid UsrId { get; set; }
        public SocialNetworkNameSdo NetworkName { get; set; }
        public WorkerVideoShareStateSdo State { get; set; }
        public int Progress { get; set; }
        public string ErrorReason { get; set; }
        /// <summary>
        /// Both timestamps default to the UTC time at construction, so a payload built with the
        /// parameterless constructor is stamped when it is created, not when it is sent.
        /// </summary>
        public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
        public DateTime EditedAt { get; set; } = DateTime.UtcNow;
        public string PostKey { get; set; }

        public WorkerVideoShareStateSdo PreviousState { get; set; }
        public int PreviousProgress { get; set; }

        public string PostLink { get; set; }

        /// <summary>
        /// Declared explicitly because adding the other constructor removes the implicit
        /// parameterless one.
        /// </summary>
        public WorkerVideoShareChangedPayloadSdo() { }

        /// <summary>
        /// Starts a job in Planned state at progress 0 with no error. CreatedAt and EditedAt both
        /// take createdAt, replacing the initializer values. CopId, PotId, UsrId, PostKey, PostLink
        /// and the previous state and progress keep their defaults.
        /// </summary>
        public WorkerVideoShareChangedPayloadSdo(
            Guid newJobId,
            string postTitle,
            SocialNetworkNameSdo networkName,
            DateTime createdAt)
        {
            JobId = newJobId;
            PostTitle = postTitle;
            State = WorkerVideoShareStateSdo.Planned;
            Progress = 0;
            ErrorReason = null;
            NetworkName = networkName;
            CreatedAt = createdAt;
            EditedAt = createdAt;
        }
    }
}
