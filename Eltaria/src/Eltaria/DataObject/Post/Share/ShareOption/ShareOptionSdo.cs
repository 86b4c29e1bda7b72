/*
 * Abstract share option whose concrete class ShareOptionConverter resolves during JSON handling.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Share;

namespace Eltaria.DataObject.Post.Share.ShareOption
{
    [JsonConverter(typeof(ShareOptionConverter))]
    public abstract class ShareOptionSdo
    {
        public abstract ShareOptionTypeSdo ShareOptionType { get; }
    }
}
