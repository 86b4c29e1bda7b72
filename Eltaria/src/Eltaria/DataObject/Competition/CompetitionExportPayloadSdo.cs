/*
 * Carries the company, user and target URI for a competition export.
 */
using System;

namespace Eltaria.DataObject.Competition
{
    public class CompetitionExportPayloadSdo
    {
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public string Uri { get; set; }
    }
}
