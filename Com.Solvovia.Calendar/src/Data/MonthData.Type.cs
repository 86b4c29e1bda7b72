using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Data {
	/// <summary>
	/// A month laid out for a month calendar, in rows of seven days that start on the calendar's
	/// first day of week. (MonthData.cs holds MonthDataKt, the helpers that go with it.)
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/data/MonthData", DoNotGenerateAcw=true)]
	public sealed partial class MonthData : global::Java.Lang.Object {

		/// <summary>
		/// The days of the month before that fill the first row ahead of the 1st are in-dates. The
		/// days after the month are out-dates: up to the end of the last row with EndOfRow, and then
		/// whole rows more up to six rows with EndOfGrid, so that every month has the same height.
		/// </summary>
		public MonthData (global::Org.Threeten.BP.YearMonth month, global::Org.Threeten.BP.DayOfWeek firstDayOfWeek, global::Com.Solvovia.Calendar.Core.OutDateStyle outDateStyle)
		{
			var firstDay = month.AtDay (1);
			int monthDays = month.AtEndOfMonth ().DayOfMonth;
			int inDays = (firstDay.DayOfWeek.Value - firstDayOfWeek.Value + 7) % 7;
			int outDays = (7 - (inDays + monthDays) % 7) % 7;
			if (global::Com.Solvovia.Calendar.Core.OutDateStyle.EndOfGrid.Equals (outDateStyle))
				outDays += (6 - (inDays + monthDays + outDays) / 7) * 7;

			var inDate = global::Com.Solvovia.Calendar.Core.DayPosition.InDate;
			var monthDate = global::Com.Solvovia.Calendar.Core.DayPosition.MonthDate;
			var outDate = global::Com.Solvovia.Calendar.Core.DayPosition.OutDate;
			var start = firstDay.MinusDays (inDays);
			var weeks = new List<IList<global::Com.Solvovia.Calendar.Core.CalendarDay>> ();
			for (int i = 0; i < inDays + monthDays + outDays; i++) {
				if (i % 7 == 0)
					weeks.Add (new List<global::Com.Solvovia.Calendar.Core.CalendarDay> (7));
				var position = i < inDays ? inDate : i < inDays + monthDays ? monthDate : outDate;
				weeks [weeks.Count - 1].Add (new global::Com.Solvovia.Calendar.Core.CalendarDay (start.PlusDays (i), position));
			}
			CalendarMonth = new global::Com.Solvovia.Calendar.Core.CalendarMonth (month, weeks);
		}

		public global::Com.Solvovia.Calendar.Core.CalendarMonth CalendarMonth { get; }
	}
}
