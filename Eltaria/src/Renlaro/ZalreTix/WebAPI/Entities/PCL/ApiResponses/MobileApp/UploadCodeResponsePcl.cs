/*
 * Adds no members; it carries only the shared controller response fields.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MobileApp
{
    public class UploadCodeResponsePcl : ControllerResponsePcl
    {
    }
}
