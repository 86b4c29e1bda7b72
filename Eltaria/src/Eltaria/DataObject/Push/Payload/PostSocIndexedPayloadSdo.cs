/*
 * Reports an indexed post in a company with its author, last editor, update time and
 * PostSocTypeSdo type.
 */
using Eltaria.DataObject.Post;
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class PostSocIndexedPayloadSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public Guid AuthorId { get; set; }
        public Guid LastEditorId { get; set; }
        public DateTime UpdateDate { get; set; }
        public PostSocTypeSdo PostSocType { get; set; }
    }
}
