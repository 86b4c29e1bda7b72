/*
 * Adds no members to the controller response base it derives from.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.QuietHours
{
    public class DeleteQuietHoursConfigurationResponse : ControllerResponsePcl
    {
    }
}
