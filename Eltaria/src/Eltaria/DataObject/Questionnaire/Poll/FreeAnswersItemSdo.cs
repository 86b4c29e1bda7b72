/*
 * Holds one free-text answer, with the responder and the name of the user who answered.
 */
using System;

namespace Eltaria.DataObject.Questionnaire.Poll
{
    public class FreeAnswersItemSdo
    {
        public Guid? UserId { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        /// <summary>
        /// Plain concatenation turns a null part into an empty string, so a null Lastname leaves a
        /// trailing space.
        /// </summary>
        public string FullName => Firstname + " " + Lastname;
        public string AnswerText { get; set; }
        public Guid ResponderId { get; set; }
    }
}
