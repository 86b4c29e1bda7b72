/*
 * Reports the outcome of a like action: an optional like count, points and reaction type, extra
 * text, a result code string and a flag for showing a connect popin.
 */
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class LikeResponsePcl : ControllerResponsePcl
    {
        public int? LikeCount { get; set; }

        public int? Points { get; set; }

        public PostAndCommentReactionTypeSdo? LikeType { get; set; }

        public string Others { get; set; }

        public bool ShowPopinConnect { get; set; }

        public string ResultCode { get; set; }
    }
}
