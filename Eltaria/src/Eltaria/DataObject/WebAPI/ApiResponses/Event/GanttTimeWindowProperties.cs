/*
 * Display properties of a Gantt time window: a name, a label, a sent flag and an optional delivery
 * state.
 */
using Eltaria.DataObject.Communication;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Event
{
    public class GanttTimeWindowProperties
    {
        public GanttTimeWindowProperties()
        {
        }

        public GanttTimeWindowProperties(string color, string name, string label)
        {
            this.Name = name;
            this.Label = label;   
        }

        /// <summary>
        /// Factory for a blank property set, where Name and Label are null, IsSent is false and
        /// DeliveryState is null.
        /// </summary>
        public static GanttTimeWindowProperties GetDefaultTimeWindowProperty() {
            return new GanttTimeWindowProperties() { Name = null, Label = null};
        }

        public string Name { get; set; }
        public string Label { get; set; }
        public bool IsSent { get; set; }
        /// <summary>
        /// Nullable, so a window can carry no delivery state at all.
        /// </summary>
        public DeliveryStateSdo? DeliveryState { get; set; }
    }
}
