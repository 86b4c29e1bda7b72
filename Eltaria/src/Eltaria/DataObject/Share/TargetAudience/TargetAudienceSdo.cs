/*
 * Abstract audience whose Network each subclass fixes. JSON reading and writing for it go through
 * TargetAudienceConverter.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Share;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Share.TargetAudience
{
    [JsonConverter(typeof(TargetAudienceConverter))]
    public abstract class TargetAudienceSdo
    {
        public abstract SocialNetworkNameSdo Network { get; }
    }
}
