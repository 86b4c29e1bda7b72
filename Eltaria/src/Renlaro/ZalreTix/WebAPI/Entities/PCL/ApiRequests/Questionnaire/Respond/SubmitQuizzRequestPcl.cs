namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Questionnaire.Respond
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Questionnaire.Quizz;
    using System;

    /// <summary>
    /// The submit quizz request.
    /// </summary>
    public class SubmitQuizzRequestPcl
    {
        /// <summary>
        /// Gets or sets the response of each questions.
        /// </summary>
        public QuizzResponseInfoSdo UserResponses { get; set; }

        /// <summary>
        /// Gets or sets the action type (due to pop-in action).
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }

        /// <summary>
        /// Gets or sets the anonymousId if not connected
        /// </summary>
        public Guid? AnonymousId { get; set; }
    }
}
