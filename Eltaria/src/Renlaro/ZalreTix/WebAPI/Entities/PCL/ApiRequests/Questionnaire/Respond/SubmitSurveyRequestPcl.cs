namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Questionnaire.Respond
{
    using System;
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Questionnaire.Survey;

    /// <summary>
    /// The submit survey request.
    /// </summary>
    public class SubmitSurveyRequestPcl
    {
        /// <summary>
        /// Gets or sets the user responses to the survey.
        /// </summary>
        public SurveyResponseInfoSdo UserResponses { get; set; }

        /// <summary>
        /// Gets or sets the action type (draft or publish) of this answer.
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }

        /// <summary>
        /// Gets or sets the channel  identifier for which the survey is answered.
        /// </summary>
        public Guid? ChannelId { get; set; }

        /// <summary>
        /// Cleans the user html.
        /// </summary>
        public void CleanUserHtml()
        {
            // Nothing to clean when no responses were sent, and this avoids a null dereference.
            if (UserResponses == null)
            {
                return;
            }

            UserResponses.CleanUserHtml();
        }
    }
}
