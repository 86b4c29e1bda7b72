/*
 * Maps post ids to comment information that holds each post's last comment, wrapped in a
 * controller response that its constructor marks as successful.
 */
using System;
using System.Collections.Generic;

using Eltaria.DataObject.Post.Detail;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post
{
    public class WallPostsCommentsResponsePcl : ControllerResponsePcl
    {
        public Dictionary<Guid, WallPostCommentsInfosSdo> PostsCommentsInfos { get; set; }

        public WallPostsCommentsResponsePcl (Dictionary<Guid, WallPostCommentsInfosSdo> infos)
        {
            PostsCommentsInfos = infos;
            // This runs after the implicit base constructor, so it replaces any value that
            // constructor set; the dictionary is stored as passed, even when it is null.
            Success = true;
        }
    }

    public class WallPostCommentsInfosSdo
    {
        public EltariaPostDetailCommentSdo LastComment { get; set; }
    }
}
