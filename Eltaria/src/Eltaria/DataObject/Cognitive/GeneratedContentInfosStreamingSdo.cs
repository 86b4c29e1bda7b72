/*
 * Streaming variant that hides the base nullable FinishReason with a non-nullable one; references
 * typed as the base read the base value.
 */
using Newtonsoft.Json;

namespace Eltaria.DataObject.Cognitive;

public class GeneratedContentInfosStreamingSdo : GeneratedContentInfosSdo
{
    public GeneratedContentInfosStreamingSdo()
    {
        TextList = new List<string>();
    }

    public new GenAIFinishReasonSdo FinishReason { get; set; }
}
