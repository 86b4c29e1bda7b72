/*
 * Controller response for liking an external comment, returning the like and a result value. The
 * parameterless constructor passes true to the base, and the other passes its boolean through.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialNetwork.Like;



namespace Eltaria.DataObject.WebAPI.ApiResponses.ExternalComments
{
    public class LikeExternalCommentResponseSdo : ControllerResponsePcl
    {
        public LikeExternalCommentResponseSdo(bool s) : base(s)
        {

        }

        public LikeExternalCommentResponseSdo() : base(true)
        {

        }

        public ExternalLikeSdo Like { get; set; }

        public ExternalLikeResultSdo Result { get; set; }
    }
}
