/*
 * Controller response for listing external comments on a post. It carries post details, the
 * comments with paging data, a total count, a result value, and two flags for whether images may
 * be added to top-level comments and to sub-comments. Unlike the other external comment responses,
 * its parameterless constructor calls base() instead of passing true.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.SocialNetwork.Comment;

using System.Collections.Generic;


namespace Eltaria.DataObject.WebAPI.ApiResponses.ExternalComments
{
    public class ListExternalCommentsResponseSdo : ControllerResponsePcl
    {
        public ListExternalCommentsResponseSdo(bool success) : base(success)
        {

        }

        public ListExternalCommentsResponseSdo() : base()
        {

        }

        public ExternalCommentPostDetailSdo PostDetails { get; set; }
        public List<ExternalCommentSdo> Comments { get; set; }
        public int TotalComments { get; set; }
        public ExternalCommentResultSdo Result { get; set; }
        public PagingItemSdo PagingInfos { get; set; }

        public bool CanAddImageOnTopComment { get; set; }

        public bool CanAddImageOnSubComment { get; set; }
    }
}
