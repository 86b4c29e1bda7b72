/*
 * Controller response that returns a list of comment media entries as PostCommentMediaSdo items,
 * with no other fields of its own.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Post.Comment;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Comment
{
    public class GetMediasInfosLastCommentResponsePcl : ControllerResponsePcl
    {
        public List<PostCommentMediaSdo> Medias { get; set; }
    }
}
