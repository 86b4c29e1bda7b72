/*
 * Flattens a raw quiz answer export row into display strings. The converting constructor copies
 * the row's fields, picks the answer text through GetAnswerText, and turns the right-answer flag
 * into "true" or "false".
 */
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Post.Quiz
{
    public class QuizExportAnswerStatsDisplaySdo
    {
        public string Email { get; set; }
        public int QuestionNumber { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public string QuestionTypeName { get; set; }
        public string IsRightAnswer { get; set; }

        public QuizExportAnswerStatsDisplaySdo() {
        }

        public QuizExportAnswerStatsDisplaySdo(QuizExportAnswerStatsSdo item) {
            this.Email = item.Email;
            this.QuestionNumber = item.QuestionNumber;
            this.Question = item.Question;
            this.Answer = GetAnswerText(item);
            this.QuestionTypeName = item.QuestionTypeName;
            this.IsRightAnswer = item.IsRightAnswer ? "true" : "false";
        }

        /// <summary>
        /// Text questions return AnswerText as is, even when it is empty. Other question types fall
        /// back to AnswerName when AnswerText is null or empty.
        /// </summary>
        private string GetAnswerText(QuizExportAnswerStatsSdo item) {

            if (item.QuestionType == QuestionTypeSdo.Text) {
                return item.AnswerText;
            }

            return string.IsNullOrEmpty(item.AnswerText)
                ? item.AnswerName
                : item.AnswerText;
        }
    }
}
