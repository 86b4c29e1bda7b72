/*
 * Poll statistics: per-question stats, and a per-answer stat adding an integer percent and an
 * answer count.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Poll
{
    public class PollGlobalStatsSdo
    {
        public List<PollGlobalQuestionStatsSdo> QuestionList { get; set; }
    }

    public class PollGlobalAnswerStatsSdo : PollGlobalItemStatsSdo
    {
        public int Percent { get; set; }
        public int NbAnswers { get; set; }
    }
}
