/*
 * Turns a sharing-content generation request into query parameters. The targeted network enum is
 * sent as its integer value, and the other fields are rendered with ToString.
 */
using System.Collections.Generic;
using Eltaria.DataObject.WebAPI.ApiRequests.OpenAI;

namespace Eltaria.Mobile.Client.Extensions.Share
{
    public static class OpenAIRequestExtensions
    {
        public static Dictionary<string, string> AsQueryParameters(this GenerateSharingContentRequest request)
        {
            return new Dictionary<string, string>()
            {
                { "targetedNetWork", ((int)request.TargetedNetWork).ToString() },
                { "tonePromptTypeId", request.TonePromptTypeId.ToString() },
                { "language", request.Language.ToString() },
                { "sessionPopinId", request.SessionPopinId.ToString() }

            };
        }
    }
}
