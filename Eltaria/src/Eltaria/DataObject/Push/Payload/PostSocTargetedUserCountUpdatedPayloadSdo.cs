/*
 * Reports a post's new targeted user count and the time that count was calculated, alongside the
 * author, last editor and update time.
 */
using Eltaria.DataObject.Post;
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class PostSocTargetedUserCountUpdatedPayloadSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public Guid AuthorId { get; set; }
        public Guid LastEditorId { get; set; }
        public DateTime UpdateDate { get; set; }
        public int NbTargetedUsers { get; set; }
        public DateTime NbTargetedUsersCalcAt { get; set; }
    }
}
