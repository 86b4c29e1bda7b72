/*
 * Declares no members and carries only what the controller response base provides.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post
{
    public class QuestionMediaContextResponsePcl : ControllerResponsePcl
    {
    }
}
