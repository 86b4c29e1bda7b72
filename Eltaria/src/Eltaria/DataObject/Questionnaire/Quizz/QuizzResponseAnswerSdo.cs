/*
 * One selected answer in a quiz response and whether it is correct.
 */
using System;

namespace Eltaria.DataObject.Questionnaire.Quizz
{
    public class QuizzResponseAnswerSdo
    {
        public Guid AnswerId { get; set; }
        public bool IsGoodAnswer { get; set; }
    }
}
