/*
 * Response for the recommended posts request, adding an array of grid post objects to the base
 * controller response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.AController;
using Eltaria.DataObject.Comments;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.Detail
{
    public class GetRecommandedPostsResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// No constructor fills Posts, so it is null, not an empty array, until assigned, and
        /// readers should check before iterating.
        /// </summary>
        public GetRecommandedPostsResponsePcl() : base() { }

        //--------------------------------------------------------------------
        //-      properties
        //--------------------------------------------------------------------
        public GridPostSdo[] Posts { get; set; }
    }
}
