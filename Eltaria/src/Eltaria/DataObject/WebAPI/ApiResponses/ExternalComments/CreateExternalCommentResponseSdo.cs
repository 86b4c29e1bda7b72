/*
 * Controller response for creating an external comment, returning the comment, a nullable point
 * count and a result value. Its parameterless constructor passes true to the base constructor, and
 * the other constructor passes its boolean through.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialNetwork.Comment;



namespace Eltaria.DataObject.WebAPI.ApiResponses.ExternalComments
{
    public class CreateExternalCommentResponseSdo : ControllerResponsePcl
    {
        public CreateExternalCommentResponseSdo(bool s) : base(s)
        {

        }

        public CreateExternalCommentResponseSdo() : base(true)
        {

        }

        public ExternalCommentSdo Comment { get; set; }
        public int? Points { get; set; }
        public ExternalCommentResultSdo Result { get; set; }
    }
}
