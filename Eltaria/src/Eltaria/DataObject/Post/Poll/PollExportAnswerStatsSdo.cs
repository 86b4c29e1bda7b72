/*
 * Raw poll export row for one email's answer to one question. It carries both the answer name and
 * the free text so the display row can choose between them.
 */
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Post.Poll
{
    public class PollExportAnswerStatsSdo
    {
        public string Email { get; set; }
        public string Question { get; set; }
        public string AnswerName { get; set; }
        public string AnswerText { get; set; }
        public QuestionTypeSdo QuestionType { get; set; }
        public string QuestionTypeName { get; set; }
        public int QuestionNumber { get; set; }
    }
}
