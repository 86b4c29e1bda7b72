/*
 * One entry in TopStatsSdo.Items: descriptive text fields, two Guid identifiers, a picture value
 * and an integer Count.
 */
using System;

namespace Eltaria.DataObject.StatsV2.Top
{
    public class TopStatsItemSdo
    {
        public string Company { get; set; }
        public string Title { get; set; }
        public string Email { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public Guid Id { get; set; }
        public string Picture { get; set; }
        public int Count { get; set; }
        public Guid CompanyId { get; set; }
    }
}
