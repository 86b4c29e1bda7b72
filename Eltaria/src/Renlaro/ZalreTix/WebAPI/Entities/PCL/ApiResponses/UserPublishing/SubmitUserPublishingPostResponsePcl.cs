/*
 * Returns the result of submitting a user publishing post: its id, an optional schedule id, and an
 * error code.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserPublishing
{
    /// <summary>
    /// Response from create publication
    /// </summary>
    public class SubmitUserPublishingPostResponsePcl : ControllerResponsePcl
    {
        public Guid? ScheduleId { get; set; }
        public Guid PostId { get; set; }

        /// <summary>
        /// Serialized as the member name of ApiErrorCode, not its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ApiErrorCode ErrorCode { get; set; }
    }
}
