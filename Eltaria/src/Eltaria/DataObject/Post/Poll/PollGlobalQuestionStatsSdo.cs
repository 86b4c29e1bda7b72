/*
 * Question statistics item that adds its answers' statistics to the base id, text and position.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Poll
{
    public class PollGlobalQuestionStatsSdo : PollGlobalItemStatsSdo
    {
        public IEnumerable<PollGlobalAnswerStatsSdo> AnswerList { get; set; }
    }
}
