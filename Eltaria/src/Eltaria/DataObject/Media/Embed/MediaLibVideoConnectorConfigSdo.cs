/*
 * Groups the media library's public and private video providers, extra video edit data, and a
 * separate limit object for each media kind: image, video, audio and document.
 */
namespace Eltaria.DataObject.Media.Embed
{
    public class MediaLibVideoConnectorConfigSdo
    {
        public MediaLibVideoProviderSdo PublicProvider { get; set; }
        public MediaLibVideoProviderSdo PrivateProvider { get; set; }
        public MediaAdditionalVideoEditDataSdo MediaAdditionalVideoEditData { get; set; }
        public MediaLimitSdo ImageLimit { get; set; }
        public MediaLimitSdo VideoLimit { get; set; }
        public MediaLimitSdo AudioLimit { get; set; }
        public MediaLimitSdo DocumentLimit { get; set; }
    }
}
