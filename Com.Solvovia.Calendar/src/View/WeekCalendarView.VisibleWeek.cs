using System;
using System.Collections.Generic;
using Com.Solvovia.Calendar.Core;
using Org.Threeten.BP;

namespace Com.Solvovia.Calendar.View {
	/// <summary>
	/// With no Java view behind it, the calendar keeps here the week it shows: the week of the start
	/// date once set up, then the week of the date last scrolled to. Its days before the start date are
	/// in-dates and those after the end date out-dates. The Find methods answer from it, and the week
	/// scroll listener hears of each new week scrolled to, as the Java view tells it once a scroll ends.
	/// </summary>
	public partial class WeekCalendarView {

		LocalDate rangeStart;
		LocalDate rangeEnd;
		global::Org.Threeten.BP.DayOfWeek weekStart;
		Week visibleWeek;

		void KeepRange (LocalDate startDate, LocalDate endDate, global::Org.Threeten.BP.DayOfWeek firstDayOfWeek)
		{
			rangeStart = startDate;
			rangeEnd = endDate;
			weekStart = firstDayOfWeek;
			visibleWeek = null;
			ShowWeekOf (startDate, false);
		}

		void ShowWeekOf (LocalDate date, bool notify)
		{
			// Before Setup, and for a date outside the calendar's range, there is no week to show.
			if (weekStart == null || date == null || date.IsBefore (rangeStart) || date.IsAfter (rangeEnd))
				return;
			var first = date.MinusDays ((date.DayOfWeek.Value - weekStart.Value + 7) % 7);
			if (visibleWeek != null && visibleWeek.Days [0].Date.Equals (first))
				return;
			var days = new List<WeekDay> (7);
			for (int i = 0; i < 7; i++) {
				var day = first.PlusDays (i);
				days.Add (new WeekDay (day, day.IsBefore (rangeStart) ? WeekDayPosition.InDate : day.IsAfter (rangeEnd) ? WeekDayPosition.OutDate : WeekDayPosition.RangeDate));
			}
			visibleWeek = new Week (days);
			if (notify)
				WeekScrollListener?.Invoke (visibleWeek);
		}
	}
}
