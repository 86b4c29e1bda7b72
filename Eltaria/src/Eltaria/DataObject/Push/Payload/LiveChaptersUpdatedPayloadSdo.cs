/*
 * Plain data holder for updated live chapters, carried as raw JSON text with PotId and OrgId.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class LiveChaptersUpdatedPayloadSdo
    {
        public Guid PotId { get; set; }
        public Guid OrgId { get; set; }
        public string ChaptersAsJson { get; set; }
    }
}
