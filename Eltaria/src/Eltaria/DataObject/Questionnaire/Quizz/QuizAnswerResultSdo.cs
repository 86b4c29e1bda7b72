/*
 * The outcome of checking one quiz answer: a success flag, whether the answer is correct, a
 * message and the right answer's id.
 */
using System;

namespace Eltaria.DataObject.Questionnaire.Quizz
{
    public class QuizAnswerResultSdo
    {
        public bool Success { get; set; }
        public bool IsGoodAnswer { get; set; }
        public string Message { get; set; }
        public Guid RightAnswerId { get; set; }
    }

}
