/*
 * Turns a raw answer export row into display fields. The answer text is chosen once, in the
 * constructor; the empty constructor leaves every field unset.
 */
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Post.Poll
{
    public class PollExportAnswerStatsDisplaySdo
    {
        public PollExportAnswerStatsDisplaySdo()
        {
        }

        public PollExportAnswerStatsDisplaySdo(PollExportAnswerStatsSdo item)
        {
            Email = item.Email;
            QuestionNumber = item.QuestionNumber;
            Question = item.Question;
            Answer = GetAnswerText(item);
            QuestionTypeName = item.QuestionTypeName;
        }

        public string Email { get; set; }
        public int QuestionNumber { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public string QuestionTypeName { get; set; }

        private string GetAnswerText(PollExportAnswerStatsSdo item)
        {
            // Text questions show only their free text, even when it is empty. Other types prefer
            // non-empty free text and otherwise fall back to the answer name.
            if (item.QuestionType == QuestionTypeSdo.Text)
                return item.AnswerText;

            return !string.IsNullOrEmpty(item.AnswerText) ? item.AnswerText : item.AnswerName;
        }
    }
}
