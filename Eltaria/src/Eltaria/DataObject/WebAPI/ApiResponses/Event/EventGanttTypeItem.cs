/*
 * Groups Gantt items under one event type, carrying the EventTypeSdo value, a display label and
 * the EventGanttItem rows of that type.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Events;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Event
{
    public class EventGanttTypeItem
    {
        public EventGanttTypeItem()
        {
        }

        public EventTypeSdo EntityTypeName { get; set; }
        public string EntityTypeLabel { get; set; }
        public List<EventGanttItem> Items { get; set; }
    }
}
