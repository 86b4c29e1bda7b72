/*
 * Announces a newsfeed item with its company, an IsGlobal flag and a list of targeted user ids.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Push.Payload
{
    public sealed class NewsfeedItemCreatedPayloadSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public bool IsGlobal { get; set; }
        public List<Guid> TargetedUserIds { get; set; }
    }
}
