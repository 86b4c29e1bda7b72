/*
 * Describes one export by year and month, with metric and state held as strings, plus its id.
 */
using System;

namespace Eltaria.DataObject.Export
{
    public class ExportInfos
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public string Metric { get; set; }
        public string State { get; set; }
        public Guid ExportId { get; set; }
    }
}
