/*
 * A question's result metadata without user answers. It adds order, slide position, the mandatory
 * flag, the question and answer types, a number and a picture to the base id and text.
 * QuestionnaireResultQuestionSdo extends it with the answers.
 */
using Eltaria.DataObject.Post.Poll;
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireResultLightQuestionSdo : QuestionnaireResultSdo
    {
        public int Position { get; set; }
        public int SlidePosition { get; set; }
        public bool IsMandatory { get; set; }
        public QuestionTypeSdo QuestionType { get; set; }
        public PollAnswerTypeSdo AnswerType { get; set; }
        public int Number { get; set; }
        public string PictureUrl { get; set; }
    }
}
