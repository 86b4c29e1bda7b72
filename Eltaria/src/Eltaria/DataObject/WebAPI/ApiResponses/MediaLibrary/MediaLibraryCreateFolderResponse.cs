/*
 * Plain holder for a newly created folder, wrapped in MediaLibFolderAuthorizationWrapperSdo.
 */
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class MediaLibraryCreateFolderResponse
{
    public MediaLibFolderAuthorizationWrapperSdo Folder { get; set; }
}
