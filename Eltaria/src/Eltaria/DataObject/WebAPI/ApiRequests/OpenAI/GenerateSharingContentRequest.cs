/*
 * Asks for sharing content for one social network in a given language using a chosen tone, tied to
 * a post, a popin session and a generated-content id.
 */
using Eltaria.DataObject.Cognitive;
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{

    public class GenerateSharingContentRequest
    {
        public SocialNetworkNameSdo TargetedNetWork { get; set; }
        public Guid TonePromptTypeId { get; set; }
        public string Language { get; set; }
        public Guid SessionPopinId { get; set; }
		public Guid GeneratedContentId { get; set; }
        public Guid PostId { get; set; }
    }
}
