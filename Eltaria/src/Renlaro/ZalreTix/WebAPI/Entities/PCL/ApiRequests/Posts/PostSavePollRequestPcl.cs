namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Post.Edit.Poll;

    /// <summary>
    /// The post save poll request.
    /// </summary>
    public class PostSavePollRequestPcl
    {
        /// <summary>
        /// Gets or sets the post entity.
        /// </summary>
        public PostEditPollSdo PostEntity { get; set; }

        /// <summary>
        /// Gets or sets the save action type.
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }
    }
}
