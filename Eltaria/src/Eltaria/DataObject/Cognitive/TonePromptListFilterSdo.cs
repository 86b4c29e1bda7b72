/*
 * Pairs a tone prompt list field with a JSON-encoded value.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.OpenAI;

namespace Eltaria.DataObject.Cognitive;

public class TonePromptListFilterSdo
{
    public TonePromptListFieldSdo _tonePormptListFieldSdo { get; set; }
    public string JsonValue { get; set; }
}
