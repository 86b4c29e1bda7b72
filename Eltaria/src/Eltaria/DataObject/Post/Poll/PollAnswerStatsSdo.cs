/*
 * Pairs a poll answer id with an integer percent value.
 */
using System;

namespace Eltaria.DataObject.Post.Poll
{
    public class PollAnswerStatsSdo
    {
        public Guid AnsId { get; set; }
        public int PercentAnswered { get; set; }
    }
}
