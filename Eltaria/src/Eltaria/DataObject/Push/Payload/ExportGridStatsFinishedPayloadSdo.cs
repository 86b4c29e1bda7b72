/*
 * Plain data holder for a finished grid-stats export: the result Uri, the user and company, and a
 * KeyExport string.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public sealed class ExportGridStatsFinishedPayloadSdo
    {
        public Uri Uri { get; set; }
        public Guid UserId { get; set; }
        public Guid CompanyId { get; set; }
        public string KeyExport { get; set; }
    }
}
