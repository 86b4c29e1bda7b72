/*
 * The abstract base for one user's answer: its ids, the user's names and the last update time.
 * Choice, open-text and document answers derive from it.
 */
using System;

namespace Eltaria.DataObject.Questionnaire
{
    public abstract class QuestionnaireUserAnswerSdo
    {
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
        public string UserFirstname { get; set; }
        public string UserLastname { get; set; }
        public string Username { get; set; }
        public DateTime LastUpdateDate { get; set; }
    }

}
