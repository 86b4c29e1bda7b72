/*
 * Base row for the stats grids: subclasses add their own counters, and StatsGridSdo stores rows
 * under this base type.
 */
using System;

namespace Eltaria.DataObject.StatsV2.Summary
{
    public class StatsGridItemSdo
    {
        public string Title { get; set; }
        public string Email { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Formatted text is set apart from Date, so the two can disagree if only one is updated.
        /// </summary>
        public string DateFormatted { get; set; }
        public DateTime Date2 { get; set; }
        public string Date2Formatted { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string ImageUrl { get; set; }
        public string Color { get; set; }
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public string Company { get; set; }
        public string CompanyPermalink { get; set; }
        public int NbLicences { get; set; }
    }
}
