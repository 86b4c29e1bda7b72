using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Core {
	/// <summary>
	/// A row of a week calendar: its seven days, from the first day of the week on.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/core/Week", DoNotGenerateAcw=true)]
	public sealed class Week : global::Java.Lang.Object {

		public Week (IList<global::Com.Solvovia.Calendar.Core.WeekDay> days)
		{
			Days = days;
		}

		public IList<global::Com.Solvovia.Calendar.Core.WeekDay> Days { get; }
	}
}
