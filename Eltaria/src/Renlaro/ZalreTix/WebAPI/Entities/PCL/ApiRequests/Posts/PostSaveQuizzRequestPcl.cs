namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Post.Edit.Quizz;

    /// <summary>
    /// The post save quizz request.
    /// </summary>
    public class PostSaveQuizzRequestPcl
    {
        /// <summary>
        /// Gets or sets the post entity.
        /// </summary>
        public PostEditQuizzSdo PostEntity { get; set; }

        /// <summary>
        /// Gets or sets the save action type.
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }
    }
}
