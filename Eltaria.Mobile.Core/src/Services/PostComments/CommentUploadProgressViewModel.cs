/*
 * Extends the upload progress model so a comment upload can also carry the server's reply to an
 * add or edit request, next to the byte count, percentage or completion flag passed to the base
 * constructors.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SocialAction;
using Eltaria.DataObject.WebAPI.ApiResponses.SocialAction;
using Eltaria.Mobile.Core.Services.Ugc;

namespace Eltaria.Mobile.Core.Services.PostComments
{
    public class CommentUploadProgressViewModel : UploadProgressViewModel
    {
        public CommentUploadProgressViewModel()
        {
        }

        public CommentUploadProgressViewModel(long currentlyUploadedBytes) : base(currentlyUploadedBytes)
        {

        }

        public CommentUploadProgressViewModel(int percentage) : base(percentage)
        {
        }

        public CommentUploadProgressViewModel(bool isCompleted) : base(isCompleted)
        {
        }

        /// <summary>
        /// No constructor here sets either response, so each stays null until a caller assigns it.
        /// </summary>
        public AddCommentResponsePcl CommentResponse { get; set; }
        public EditCommentResponsePcl EditCommentResponse { get; set; }
    }
}
