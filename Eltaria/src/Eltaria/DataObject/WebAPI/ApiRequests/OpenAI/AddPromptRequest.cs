/*
 * Supplies prompt texts keyed two ways, per social network and per prompt type, optionally scoped
 * to a group by GroupId.
 */
using Eltaria.DataObject.Cognitive;
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class AddPromptRequest
    {
        public Dictionary<SocialNetworkNameSdo,string> PromptPerSocialNetwork { get; set; }
        public Dictionary<OpenAIPromptTypeSdo ,string> PromptPerPromptType { get; set; }
        public Guid? GroupId { get; set; }
    }
}
