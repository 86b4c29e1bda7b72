/*
 * A single value, Name, implicitly 0 and therefore also this enum's default.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public enum TonePromptListFieldSdo
    {
        Name,
    }
}
