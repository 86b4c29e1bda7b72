/*
 * Controller response that adds no fields, so only the base response fields are returned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Comment
{
    public class ReactionResponsePcl : ControllerResponsePcl
    {
    }
}
