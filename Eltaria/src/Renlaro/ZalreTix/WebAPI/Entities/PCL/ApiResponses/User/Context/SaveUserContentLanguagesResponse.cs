/*
 * Adds no fields; saving content languages reports only base response data.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class SaveUserContentLanguagesResponse : ControllerResponsePcl
    {
    }
}
