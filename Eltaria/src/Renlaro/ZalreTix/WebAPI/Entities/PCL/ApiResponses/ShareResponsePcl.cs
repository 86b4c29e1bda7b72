/*
 * Describes the outcome of a share: its id, its scheduled date and state, a result code, a
 * comment, optional points and an optional video share payload.
 */
using System;
using Eltaria.DataObject.Push.Payload;
using Eltaria.DataObject.SocialActions;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class ShareResponsePcl : ControllerResponsePcl
    {
        public Guid Id { get; set; }

        /// <summary>
        /// The date is not nullable, so when it is not set it stays at DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime ScheduleDate { get; set; }

        public ScheduledStateSdo State { get; set; }

        public string ResultCode { get; set; }

        public string Comment { get; set; }

        public int? Points { get; set; }
        
        public WorkerVideoShareChangedPayloadSdo VideoSharePayload { get; set; }
    }
}
