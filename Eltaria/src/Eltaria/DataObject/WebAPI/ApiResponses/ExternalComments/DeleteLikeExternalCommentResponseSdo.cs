/*
 * Controller response for removing a like from an external comment, carrying only a like result
 * value. The parameterless constructor passes true to the base, and the other passes its boolean
 * through.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialNetwork.Like;


namespace Eltaria.DataObject.WebAPI.ApiResponses.ExternalComments
{
    public class DeleteLikeExternalCommentResponseSdo : ControllerResponsePcl
    {
        public DeleteLikeExternalCommentResponseSdo(bool s) : base(s)
        {

        }

        public DeleteLikeExternalCommentResponseSdo() : base(true)
        {

        }

        public ExternalLikeResultSdo Result { get; set; }
    }
}
