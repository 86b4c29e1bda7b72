/*
 * Timer data for a wall tile: text key, optional date, full text and a flag. HasTimer is set on
 * its own and is not derived from the other fields.
 */
using System;

namespace Eltaria.DataObject.Wall
{
    public class TileTimerInfosSdo
    {
        public TileTimerInfosSdo()
        {
        }

        public string TimerTextKey { get; set; }
        public DateTime? TimerDate { get; set; }
        public string TimerFullText { get; set; }

        public bool HasTimer { get; set; }

    }
}
