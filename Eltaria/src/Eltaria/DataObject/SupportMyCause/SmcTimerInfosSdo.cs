/*
 * Timer settings: a text key, an optional date, the full text and a HasTimer flag, all set after
 * the empty constructor.
 */
using Eltaria.DataObject.Common;
using System;

namespace Eltaria.DataObject.SupportMyCause
{
    public class SmcTimerInfosSdo
    {
        public SmcTimerInfosSdo()
        {

        }
        public string TimerTextKey { get; set; }
        public DateTime? TimerDate { get; set; }
        public string TimerFullText { get; set; }
        public bool HasTimer { get; set; }
    }
}
