/*
 * Controller response carrying reactions grouped together with the users who gave them, as a list
 * of GroupedPostCommentReactionsWithUsersSdo.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Post.Comment;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Comment
{
    public class GetReactionsResponsePcl : ControllerResponsePcl
    {
        public List<GroupedPostCommentReactionsWithUsersSdo> ReactionsWithUsers { get; set; }
    }
}
