/*
 * Returns a set of post comments plus a total count, which this code does not derive from that
 * set.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class CommentsListResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<InternalContentPostCommentSdo> Comments { get; set; }

        public int TotalComments { get; set; }
    }
}
