/*
 * Adds no fields; toggling admin rights reports only base response data.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class ToggleUserAdminRightsReponse : ControllerResponsePcl
    {
    }
}
