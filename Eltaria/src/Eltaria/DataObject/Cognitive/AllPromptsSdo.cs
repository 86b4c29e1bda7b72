/*
 * Bundles prompts keyed by social network and by prompt type, plus the tone prompts; every
 * collection starts null.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Cognitive;

public class AllPromptsSdo
{
    public Dictionary<SocialNetworkNameSdo, string> PromptPerSocialNetwork { get; set; }
    public Dictionary<OpenAIPromptTypeSdo, string> PromptPerPromptType { get; set; }
    public List<EltariaAITonePromptSdo> TonePrompts { get; set; }
}
