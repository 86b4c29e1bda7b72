/*
 * Base statistics item with an id, its text and a position.
 */
using System;

namespace Eltaria.DataObject.Post.Poll
{
    public class PollGlobalItemStatsSdo
    {
        public Guid Id { get; set; }
        public string Text { get; set; }
        public int Position { get; set; }
    }
}
