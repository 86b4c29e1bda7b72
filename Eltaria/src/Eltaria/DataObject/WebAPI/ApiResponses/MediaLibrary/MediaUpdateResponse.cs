/*
 * Plain result of a media update: a success flag and the updated media.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class MediaUpdateResponse
    {
        public bool Success { get; set; }
        public Eltaria.DataObject.MediaLibrary.MediaLibraryMediaSdo UpdatedMedia { get; set; }
    }
}
