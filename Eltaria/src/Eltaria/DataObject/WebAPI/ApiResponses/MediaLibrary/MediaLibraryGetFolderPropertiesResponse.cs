/*
 * Response body pairing a media library folder's properties with a flag marking it read-locked.
 */
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class MediaLibraryGetFolderPropertiesResponse
    {
        public MediaLibFolderPropertiesSdo Properties { get; set; }
        public bool IsReadLocked { get; set; }
    }
}
