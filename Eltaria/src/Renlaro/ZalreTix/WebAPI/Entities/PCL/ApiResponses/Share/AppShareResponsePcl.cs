/*
 * Reports the outcome of an app share: which network it targeted, whether it was multi, scheduled
 * or done, plus any scheduled or video share data.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.Push.Payload;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share
{
    public class AppShareResponsePcl : ControllerResponsePcl
    {
        public Guid SharePopinReqId { get; set; }

        /// <summary>
        /// Serialized as the enum member name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SocialNetworkNameSdo NetworkType { get; set; }

        public string TargetNetwork { get; set; }

        public bool IsMultishare { get; set; }

        public bool IsScheduled { get; set; }

        public bool IsDone { get; set; }

        public string ResultCode { get; set; }

        public Guid PotId { get; set; }

        public ScheduledShareDataSdo ScheduledShareData { get; set; }

        public WorkerVideoShareChangedPayloadSdo VideoSharePayload { get; set; }

        /// <summary>
        /// Gives 5000 whenever a video payload is present, otherwise 7000 if scheduled data exists
        /// with IsAddToQueue set, otherwise 3000; for example, no video and IsAddToQueue false
        /// gives 3000.
        /// </summary>
        public int NotyTimeout => this.VideoSharePayload != null ? 5000 : (this.ScheduledShareData != null && this.ScheduledShareData.IsAddToQueue ? 7000 : 3000);
    }
}
