/*
 * One default prompt row, optionally tied to a social network and a tone; TonePromptName starts as
 * an empty string rather than null.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Cognitive;

public class EltariaAIAllDefaultPromptsSdo
{
    public SocialNetworkNameSdo? SocialNetworkName { get; set; }
    public string Prompt { get; set; }
    public OpenAIPromptTypeSdo PromptType { get; set; }
    public Guid? TonePromptTypeId { get; set; }
    public string TonePromptName { get; set; } = String.Empty;
}
