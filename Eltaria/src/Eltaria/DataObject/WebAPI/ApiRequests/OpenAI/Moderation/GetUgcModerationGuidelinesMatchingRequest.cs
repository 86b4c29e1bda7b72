/*
 * Requests guidelines matching for one popin session, with language and session id both required.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI.Moderation
{
    public class GetUgcModerationGuidelinesMatchingRequest
    {
        [Required]
        public string Language { get; set; }

        [Required]
        public Guid SessionPopinId { get; set; }
    }
}
