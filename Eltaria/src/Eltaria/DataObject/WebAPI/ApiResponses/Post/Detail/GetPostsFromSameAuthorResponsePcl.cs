/*
 * Response for the same-author posts request. It adds one panel object to the base controller
 * response and has only a parameterless constructor, so SameAuthorPanel stays null until a caller
 * assigns it after construction.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.AController;
using Eltaria.DataObject.Comments;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.Detail
{
    public class GetPostsFromSameAuthorResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// Sets no success flag, message or panel here, so everything beyond the base is filled in
        /// by the caller.
        /// </summary>
        public GetPostsFromSameAuthorResponsePcl() : base() { }

        //--------------------------------------------------------------------
        //-      properties
        //--------------------------------------------------------------------

        /// <summary>
        /// Panel d'affichage des posts du même auteur.
        /// </summary>
        public PostDetailSameAuthorPanelSdo SameAuthorPanel { get; set; }
    }
}
