/*
 * Response carrying one MediaLibraryMediaSdo on top of ControllerResponsePcl's inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class MediaGetResponse : ControllerResponsePcl
{
    public MediaLibraryMediaSdo Media { get; set; }
}
