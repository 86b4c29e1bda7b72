using Eltaria.DataObject.UserRequest;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserRequest
{
    /// <summary>
    /// Parameters to create or edit a user request form
    /// </summary>
    public class UserRequestFormCreateRequest
    {
        /// <summary>
        /// Contents associated to the form.
        /// Kind must be provided by the front-end. First content is selected by default.
        /// Fields required will not be, if the selected language is not supported by the form.
        /// Missing languages are automaticaly added.
        /// If the form is in edition, the kind cannot be changed.
        /// </summary>
        public List<UserRequestFormContentSdo> ContentList { get; set; }

        /// <summary>
        /// Managers of the user request submited by this form 
        /// </summary>
        public List<UserRequestFormManagerSdo> ManagerList { get; set; } = new List<UserRequestFormManagerSdo>();

        /// <summary>
        /// Not implemented.
        /// </summary>
        public List<UserRequestFormQuestionSdo> QuestionList { get; set; } = new List<UserRequestFormQuestionSdo>();

        /// <summary>
        /// When provided on modification, it update the form with the Id, otherwise, it creates a new one.
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// Audience associated to the form
        /// </summary>
        public Guid? AudienceId { get; set; }

        /// <summary>
        /// Date/time when the form is visible
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Date/time when the form is no longer visible.
        /// When null, the form remains visible until it is archived or deleted.
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Delay between the creation of the user request and the first demaded action from management
        /// </summary>
        public UserRequestFormTimePeriodSdo ResponseDelay { get; set; }

        /// <summary>
        /// Delay between the creation of the user request and the fully treated request
        /// </summary>
        public UserRequestFormTimePeriodSdo ResolutionDelay { get; set; }

        /// <summary>
        /// Work period selected by the user when creating a user request
        /// </summary>
        public Guid? WorkPeriodConfigId { get; set; }


        /// <summary>
        /// Determines if the form should be presented on a single page. It wont display any help texts in lists.
        /// </summary>
        public bool UseSinglePage { get; set; }

        /// <summary>
        /// Determines if the subject should replace the form name on the front end, and hide the subject field
        /// </summary>
        public bool UseSubjectAsName { get; set; }

        /// <summary>
        /// The kind of user request. The fields are not language dependant.
        /// </summary>
        public Guid Kind { get; set; }
    }
}
