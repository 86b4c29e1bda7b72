/*
 * The result line for one answer option: its text, how many picked it, and two flags.
 */
using System;

namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireResultAnswerSdo
    {
        public Guid Id { get; set; }
        public string Text { get; set; }
        public int Count { get; set; }
        public bool IsAddOptions { get; set; }
        public bool IsGoodAnswer { get; set; }
    }

}
