/*
 * A user's answer given as a document, referenced by its URL.
 */
namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireUserDocAnswerSdo : QuestionnaireUserAnswerSdo
    {
        public string Url { get; set; }
    }

}
