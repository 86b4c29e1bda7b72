namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Questionnaire.Respond
{
    using Eltaria.DataObject.Post.Edit;
    using Eltaria.DataObject.Questionnaire.Poll;
    using System;

    /// <summary>
    /// The submit poll request.
    /// </summary>
    public class SubmitPollRequestPcl
    {
        /// <summary>
        /// Gets or sets the user responses to the poll.
        /// </summary>
        public PollResponseInfoSdo UserResponses { get; set; }

        /// <summary>
        /// Gets or sets the action type (due to pop-in action).
        /// </summary>
        public PostSaveActionTypeSdo SaveActionType { get; set; }

        /// <summary>
        /// Gets or sets the anonymousId if not connected
        /// </summary>
        public Guid? AnonymousId { get; set; }

        /// <summary>
        /// Cleans the user html.
        /// </summary>
        public void CleanUserHtml()
        {
            // Responses are optional. Without them there is no user HTML to clean, and returning
            // early avoids dereferencing null.
            if (UserResponses == null)
            {
                return;
            }

            UserResponses.CleanUserHtml();
        }
    }
}
