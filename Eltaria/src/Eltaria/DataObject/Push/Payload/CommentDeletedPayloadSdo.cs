/*
 * Plain data holder naming a deleted comment by its own Id, its PostId and its CreatorId.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class CommentDeletedPayloadSdo
    {
        public Guid PostId { get; set; }
        public Guid Id { get; set; }
        public Guid CreatorId { get; set; }
    }
}
