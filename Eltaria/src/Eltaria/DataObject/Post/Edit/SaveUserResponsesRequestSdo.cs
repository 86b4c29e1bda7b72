/*
 * Request for saving a user's survey responses, built on the survey info request and adding the
 * device name.
 */
using Eltaria.DataObject.Collaboration.Copy;
using Eltaria.DataObject.ApiClients;
using System;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Paramètres d'enregistrement des réponses d'un questionnaire.
    /// </summary>
    public class SaveUserResponsesRequestSdo : SurveyInfoRequestSdo
    {
        #region Constructors

        public SaveUserResponsesRequestSdo() : base() { }

        /// <summary>
        /// The base constructor receives null as the culture. responderId is stored twice: once in
        /// the base ResponderId field, and once in the ResponderId property declared here. The
        /// property declared here hides the base field.
        /// </summary>
        public SaveUserResponsesRequestSdo(Guid copId, Guid userId, Guid postId, bool isAdmin, DeviceName? deviceName, Guid? responderId)
            : base(copId, userId, responderId, postId, null, isAdmin)
        {
            DeviceName = deviceName;
            ResponderId = responderId;

        }

        #endregion

        #region Properties

        public DeviceName? DeviceName { get; set; }
        public Guid? ResponderId { get; set; }

        #endregion
    }
}
