/*
 * Response pairing a MediaLibFolderSdo with the caller's read, update and admin flags, on top of
 * ControllerResponsePcl's inherited fields.
 */
using Eltaria.DataObject.MediaLibrary;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class MediaLibraryFolderWrapperResponse : ControllerResponsePcl
{
    public MediaLibFolderSdo Folder { get; set; }
    public bool HasReadAccess { get; set; }
    public bool HasUpdateAccess { get; set; }
    public bool IsUserAdmin { get; set; }
}
