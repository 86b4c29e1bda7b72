using System;

namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// A question of a user request form as shown to the user; IsSubject marks the question whose
    /// answer names the request.
    /// </summary>
    public class FrontUserRequestFormQuestionSdo
    {
        public FrontUserRequestFormQuestionSdo() { }

        public FrontUserRequestFormQuestionSdo(UserRequestFormQuestionSdo question, string userDisplayCulture, bool isSubject)
        {
            Id = question.Id;
            Order = question.Order;
            IsSubject = isSubject;
        }

        public Guid Id { get; set; }
        public int Order { get; set; }
        public bool IsSubject { get; set; }
    }
}
