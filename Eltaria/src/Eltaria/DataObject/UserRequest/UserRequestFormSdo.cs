using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A user request form: when it is open, its delays, its contents by culture and its questions.
    /// </summary>
    public class UserRequestFormSdo
    {
        public Guid UrfId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public UserRequestFormTimePeriodSdo ResponseTime { get; set; }
        public UserRequestFormTimePeriodSdo ResolutionTime { get; set; }
        public bool UseSubjectAsName { get; set; }
        public bool UseSinglePage { get; set; }
        public List<UserRequestFormContentSdo> ContentList { get; set; }
        public List<UserRequestFormQuestionSdo> QuestionList { get; set; }
    }
}
