namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Post.Edit.Survey;

    /// <summary>
    /// The post save survey request.
    /// </summary>
    public class PostSaveSurveyRequestPcl
    {
        /// <summary>
        /// Gets or sets the post entity.
        /// </summary>
        public PostEditSurveySdo PostEntity { get; set; }

        /// <summary>
        /// Gets or sets the save action type.
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }
    }
}
