/*
 * Defines the common shape of a live video entry across providers: provider name, name, PotId,
 * embed URL, stream infos and their availability, with status and editability overridable. JSON
 * goes through a dedicated converter, since this abstract type cannot be created directly.
 */
namespace Eltaria.DataObject.Media.LiveVideo
{
    using System;
    using Newtonsoft.Json;
    using Eltaria.DataObject;
    using Eltaria.DataObject.JsonConverters.Media;

    [JsonConverter(typeof(LiveVideoInfosSdoConverter))]
    public abstract class LiveVideoInfosSdo
    {
        public abstract string ProviderName { get; }

        public abstract string Name { get; set; }

        public abstract Guid PotId { get; set; }

        public abstract string GetEmbedUrl(bool autoplay = true);

        public abstract object GetLiveStreamInfos();

        public abstract bool LiveStreamInfosAreAvailable();

        public virtual string Status { get; set; }

        public virtual bool CanEditLiveVideoInformations()
        {
            return false;
        }
    }
}
