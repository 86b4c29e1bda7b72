/*
 * Raw quiz answer export row. QuestionType decides which answer text the display row keeps, while
 * QuestionTypeName is only copied across.
 */
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Post.Quiz
{
    public class QuizExportAnswerStatsSdo
    {
        public string Email { get; set; }
        public string Question { get; set; }
        public string AnswerName { get; set; }
        public string AnswerText { get; set; }
        public bool IsRightAnswer { get; set; }
        public QuestionTypeSdo QuestionType { get; set; }
        public string QuestionTypeName { get; set; }

        public int QuestionNumber { get; set; }
    }
}
