using Eltaria.DataObject.Share.TargetAudience;

namespace Eltaria.DataObject.WebAPI.ApiRequests.LinkedIn
{
    /// <summary>
    /// Check if the given audience can be used as a target audience for the given LinkedIn page
    /// </summary>
    public class CheckLinkedInTargetAudienceRequestPcl
    {
        /// <summary>
        /// Id of the LinkedIn company page the audience is checked against.
        /// </summary>
        public string TargetCompanyPageId { get; set; }
        public LinkedInTargetAudienceSdo LinkedInTargetAudience { get; set; }
    }
}
