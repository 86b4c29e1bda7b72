using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;

namespace Eltaria.Mobile.Common.Models.SocialActions
{
    /// <summary>
    /// Outcome of a like, share or other social action as the server answered it, or as the error
    /// helper made it from a failure.
    /// </summary>
    public class SocialActionApiResult
    {
        public bool Succeeded { get; set; }
        public string ResponseMessage { get; set; }
        public ApiErrorCode ApiErrorCode { get; set; }
        public bool DailyLimitsReached { get; set; }
        public Guid ScheduleId { get; set; }
        public int? TotalPoints { get; set; }
        public int? Rank { get; set; }
    }
}
