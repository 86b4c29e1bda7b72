using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Data {
	/// <summary>
	/// The dates a week calendar runs between once widened to whole weeks: the start date moved back
	/// to the first day of its week, the end date moved on to the last day of its week.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/data/WeekDateRange", DoNotGenerateAcw=true)]
	public sealed class WeekDateRange : global::Java.Lang.Object {

		public WeekDateRange (global::Org.Threeten.BP.LocalDate startDateAdjusted, global::Org.Threeten.BP.LocalDate endDateAdjusted)
		{
			StartDateAdjusted = startDateAdjusted;
			EndDateAdjusted = endDateAdjusted;
		}

		public global::Org.Threeten.BP.LocalDate StartDateAdjusted { get; }

		public global::Org.Threeten.BP.LocalDate EndDateAdjusted { get; }
	}
}
