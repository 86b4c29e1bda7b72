namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Questionnaire.Respond
{
    using System;

    /// <summary>
    /// The answering quizz request.
    /// </summary>
    public class AnsweringQuizzRequestPcl
    {
        /// <summary>
        /// Gets or sets the question identifier.
        /// </summary>
        public Guid QuestionId { get; set; }

        /// <summary>
        /// Gets or sets the user answer identifier.
        /// </summary>
        public Guid UserAnswerId { get; set; }

        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PostId { get; set; }

        /// <summary>
        /// Gets or sets the responder identifier.
        /// </summary>
        /// <remarks>Used for HTML broadcast application</remarks>
        public Guid? ResponderId { get; set; }
    }
}
