namespace Eltaria.DataObject.Cognitive;

/// <summary>
/// Pairs a tone id and name with its prompt text; the only constructor sets all three, so no
/// instance is created without them.
/// </summary>
public class EltariaAITonePromptSdo
{
    public EltariaAITonePromptSdo(Guid tonePromptId, string tonePromptName, string tonePrompt)
    {
        TonePromptId = tonePromptId;
        TonePromptName = tonePromptName;
        TonePrompt = tonePrompt;
    }

    public Guid TonePromptId { get; set; }
    public string TonePromptName { get; set; }
    public string TonePrompt { get; set; }
}
