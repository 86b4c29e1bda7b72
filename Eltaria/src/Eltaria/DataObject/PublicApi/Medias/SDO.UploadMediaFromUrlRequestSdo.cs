/*
 * Request body that carries a single media URL to upload from.
 */
namespace Eltaria.DataObject.PublicApi.Medias
{
    public class UploadMediaFromUrlRequestSdo
    {
        public string MediaUrl { get; set; }
    }
}
