/*
 * Tone identity and default flag, without the prompt text.
 */
namespace Eltaria.DataObject.Cognitive;

public class EltariaAITonePromptDisplaySdo
{
    public Guid TonePromptId { get; set; }
    public string TonePromptName { get; set; }
    public bool IsDefault { get; set; }
}
