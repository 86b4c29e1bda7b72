/*
 * A chosen option's text and whether it is the correct answer.
 */
namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireUserChoiceAnswerSdo : QuestionnaireUserAnswerSdo
    {
        public string Text { get; set; }
        public bool IsGoodAnswer { get; set; }
    }

}
