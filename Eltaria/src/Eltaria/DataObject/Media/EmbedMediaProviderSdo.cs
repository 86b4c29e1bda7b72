/*
 * Six providers valued 0 to 5; Vimeo is 0 and the default.
 */
namespace Eltaria.DataObject.Media
{
    public enum EmbedMediaProviderSdo
    {
        Vimeo,
        VideoIndexer,
        Youtube,
        Eltaria,
        AzureVideo,
        Brightcove
    }
}
