/*
 * One reaction type with a count that starts at 1 and an update time defaulting to creation in
 * UTC.
 */
using System;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Chat
{
    public class GroupedChatMessageReactionsSdo
    {
        public PostAndCommentReactionTypeSdo Type { get; set; }
        public int Count { get; set; } = 1;
        public DateTime UpdateDate { get; set; } = DateTime.UtcNow;
    }
}
