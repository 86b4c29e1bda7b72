/*
 * Controller response for deleting an external comment, carrying only a result value. The
 * parameterless constructor passes true to the base, and the other constructor passes its boolean
 * through.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialNetwork.Comment;


namespace Eltaria.DataObject.WebAPI.ApiResponses.ExternalComments
{
    public class DeleteExternalCommentResponseSdo : ControllerResponsePcl
    {
        public DeleteExternalCommentResponseSdo() : base(true)
        {

        }
        public DeleteExternalCommentResponseSdo(bool s) : base(s)
        {

        }

        public ExternalCommentResultSdo Result { get; set; }
    }
}
