/*
 * Response carrying the MediaLibraryMediaSdo produced by a copy, on top of ControllerResponsePcl's
 * inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class MediaCreateCopyResponse : ControllerResponsePcl
{
    public MediaLibraryMediaSdo Media { get; set; }
}
