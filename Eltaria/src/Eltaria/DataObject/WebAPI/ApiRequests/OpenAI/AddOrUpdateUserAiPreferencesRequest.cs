/*
 * Saves a user's default tone, default language and a free-text AI description.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class AddOrUpdateUserAiPreferencesRequest
    {
		public Guid DefaultToneId { get; set; }
		public string DefaultLanguage { get; set; }
		public string UserAIDescription { get; set; }

	}
}
