/*
 * Asks for a content suggestion from a language, a session id and a description, all required,
 * plus an optional title.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI.Moderation
{
    public class GetUgcModerationContentSuggestionRequest
    {
        [Required]
        public string Language { get; set; }

        [Required]
        public Guid SessionPopinId { get; set; }

        public string Title { get; set; }

        [Required]
        public string Description { get; set; }
    }
}
