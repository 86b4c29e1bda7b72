/*
 * Controller response that adds no fields to its base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class GoogleDrivePatchResponse : ControllerResponsePcl
    {
    }
}
