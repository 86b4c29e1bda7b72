/*
 * A Gantt time window, described either by a nullable Start/End range or by a list of dates, with
 * display properties attached.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Event
{
    public class GanttTimeWindow
    {
        public GanttTimeWindow(){}

        /// <summary>
        /// Range form. Dates keeps the empty list from its initializer, so a window built this way
        /// has no dates.
        /// </summary>
        public GanttTimeWindow(DateTime? start, DateTime? end, GanttTimeWindowProperties twp)
        {
            this.Start = start;
            this.End = end;
            this.TimeWindowProperties = twp;
        }

        /// <summary>
        /// Single-date form. It replaces the initializer's empty list with a one-element list and
        /// leaves Start and End null.
        /// </summary>
        public GanttTimeWindow(DateTime date, GanttTimeWindowProperties twp)
        {
            this.Dates = new List<DateTime>() { date };
            this.TimeWindowProperties = twp;
        }

        public List<DateTime> Dates { get; set; } = new List<DateTime>();

        public GanttTimeWindowProperties TimeWindowProperties { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
    }
}
