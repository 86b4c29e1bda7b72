/*
 * Response carrying one DownloadUrl string on top of ControllerResponsePcl's inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class MediaDownloadUrlResponse : ControllerResponsePcl
{
    public string DownloadUrl { get; set; }
}
