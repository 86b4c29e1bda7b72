/*
 * Identifies a deleted newsfeed item by its id and company id.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public sealed class NewsfeedItemDeletedPayloadSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
    }
}
