/*
 * Picks the live video info class from the JSON "ProviderName" string, compared exactly and
 * case-sensitively. "Vimeo" and "AzureVideo" have classes; any other name, or a missing one, gives
 * null.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Media.LiveVideo;

namespace Eltaria.DataObject.JsonConverters.Media
{
    public class LiveVideoInfosSdoConverter : JsonCreationConverter<LiveVideoInfosSdo>
    {
        protected override LiveVideoInfosSdo Create(System.Type objectType,
            JObject jObject)
        {
            var providerName = jObject.Value<string>("ProviderName");
            switch (providerName)
            {
                case "Vimeo":
                    return new VimeoLiveVideoInfosSdo();
                case "AzureVideo":
                    return new AzureVideoLiveVideoInfosSdo();
                default:
                    return null;
            }
        }
    }
}
