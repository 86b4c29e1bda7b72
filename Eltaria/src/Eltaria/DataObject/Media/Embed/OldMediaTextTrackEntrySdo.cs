/*
 * Holds one subtitle cue, with start and end times in milliseconds and its text lines, and formats
 * it as an SRT or WebVTT cue block. Both formats print a leading newline, then the time range,
 * then the lines joined by newlines. PreLines is never printed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Eltaria.DataObject.Media.Embed
{
    public class OldMediaTextTrackEntrySdo
    {
        public int StartTime { get; set; }
        public int EndTime { get; set; }

        public List<string> PreLines { get; set; }
        public List<string> Lines { get; set; }

        public OldMediaTextTrackEntrySdo()
        {
            Lines = new List<string>();
            PreLines = new List<string>();
        }

        public override string ToString()
        {
            // The default text form is the WebVTT one.
            return ToStringVtt();
        }

        public string ToStringSrt()
        {
            var myCustomFormatter = CultureInfo.InvariantCulture;

            // Invariant "G" gives d:hh:mm:ss.fffffff; e.g. 3723456 ms becomes
            // "0:01:02:03.4560000", and the comma swap makes it "0:01:02:03,4560000".
            var start = (new TimeSpan(0, 0, 0, 0, StartTime)).ToString("G", myCustomFormatter).Replace(".", ",");
            var end = (new TimeSpan(0, 0, 0, 0, EndTime)).ToString("G", myCustomFormatter).Replace(".", ",");

            // Substring starts after the "0:" day field and drops the last four fraction digits,
            // e.g. "01:02:03,456"; this assumes times under one day, so that the day field is one
            // digit.
            return $"{Environment.NewLine}{start.Substring(2, start.Length - 6)} --> {end.Substring(2, end.Length - 6)}{Environment.NewLine}{String.Join(Environment.NewLine, Lines.ToArray())}";
        }

        public string ToStringVtt()
        {
            var myCustomFormatter = CultureInfo.InvariantCulture;

            // The invariant format already uses a period, so the same example stays
            // "0:01:02:03.4560000" and is cut to "01:02:03.456".
            var start = (new TimeSpan(0, 0, 0, 0, StartTime)).ToString("G", myCustomFormatter).Replace(",", ".");
            var end = (new TimeSpan(0, 0, 0, 0, EndTime)).ToString("G", myCustomFormatter).Replace(",", ".");

            return $"{Environment.NewLine}{start.Substring(2, start.Length - 6)} --> {end.Substring(2, end.Length - 6)}{Environment.NewLine}{String.Join(Environment.NewLine, Lines.ToArray())}";
        }
    }
}
