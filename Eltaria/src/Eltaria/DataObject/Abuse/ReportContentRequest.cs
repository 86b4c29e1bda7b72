/*
 * Report payload with a content type, a date, free-text Reason and Other, and three nullable
 * target ids for a post, a comment and a user.
 */
using System;

namespace Eltaria.DataObject.Abuse
{
    public class ReportContentRequest
    {
        public AbusiveContentType ContentType { get; set; }
        public DateTime Date { get; set; }
        public string Reason { get; set; }
        public Guid? TargetedPostId { get; set; }
        public Guid? TargetedCommmentId { get; set; }
        public Guid? TargetedUserId { get; set; }
        public string Other { get; set; }
    }
}
