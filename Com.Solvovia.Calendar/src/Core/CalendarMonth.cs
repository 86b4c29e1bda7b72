using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Core {
	/// <summary>
	/// A month as a month calendar shows it: its year-month and its rows of seven days each, in-dates
	/// and out-dates included.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/core/CalendarMonth", DoNotGenerateAcw=true)]
	public sealed class CalendarMonth : global::Java.Lang.Object {

		public CalendarMonth (global::Org.Threeten.BP.YearMonth yearMonth, IList<IList<global::Com.Solvovia.Calendar.Core.CalendarDay>> weekDays)
		{
			YearMonth = yearMonth;
			WeekDays = weekDays;
		}

		public global::Org.Threeten.BP.YearMonth YearMonth { get; }

		public IList<IList<global::Com.Solvovia.Calendar.Core.CalendarDay>> WeekDays { get; }
	}
}
