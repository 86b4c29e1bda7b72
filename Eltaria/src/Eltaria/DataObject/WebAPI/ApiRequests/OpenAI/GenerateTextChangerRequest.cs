/*
 * Input for rewriting a comment with a prompt type, optional tone and target language, tied to a
 * post, popin session, trigger method and generated content.
 */
using Eltaria.DataObject.Cognitive;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class GenerateTextChangerRequest
    {
        public string Comment { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null when not sent.
        /// </summary>
        public String Link { get; set; } = string.Empty;
        public OpenAIPromptTypeSdo PromptType { get; set; }
        public Guid PostId { get; set; }
        public Guid? TonePromptTypeId { get; set; }
        public string TargetLanguage { get; set; }
        public Guid SessionPopinId { get; set; }
        public OpenAITriggerMethodSdo OpenAITriggerMethod { get; set; }
		public Guid GeneratedContentId { get; set; }
	}
}
