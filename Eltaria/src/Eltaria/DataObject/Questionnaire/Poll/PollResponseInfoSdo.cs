/*
 * Holds a user's responses to a poll's questions and cleans their free text before use.
 * CleanUserHtml on the container drops null entries, then runs each response's own CleanUserHtml,
 * which rewrites its Text in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Questionnaire.Poll
{
    public class PollResponseInfoSdo
    {
        public Guid PostId { get; set; }

        public List<PollResponseSdo> QuestionResponseList { get; set; }

        public bool IsFinished { get; set; }
        public bool AnonymeAlreadyAnswered { get; set; }

        /// <summary>
        /// Rebuilds QuestionResponseList as a new list with nulls removed; the response objects are
        /// the same instances, now changed. Nothing happens when the list is null.
        /// </summary>
        public void CleanUserHtml()
        {
            if (QuestionResponseList != null)
            {
                QuestionResponseList = QuestionResponseList.Where(q => q != null).Select(it => it.CleanUserHtml()).ToList();
            }
        }
    }

    public class PollResponseSdo
    {
        /// <summary>
        /// Each response gets a fresh Guid and empty id lists unless these are assigned.
        /// </summary>
        public Guid QuestionId { get; set; } = Guid.NewGuid();
        public QuestionTypeSdo QuestionType { get; set; }
        public List<Guid> FileIdList { get; set; } = new List<Guid>();
        public List<Guid> AnswerIdList { get; set; } = new List<Guid>();
        public UploaderInfosSdo FileUploader { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Returns this so it can be used inside a Select, as PollResponseInfoSdo.CleanUserHtml
        /// does.
        /// </summary>
        public PollResponseSdo CleanUserHtml()
        {
            // A null Text stays null through the null-conditional call; otherwise it is replaced
            // with the result of CleanContentEditableHtml(true).
            Text = Text?.CleanContentEditableHtml(true);
            return this;
        }
    }
}
