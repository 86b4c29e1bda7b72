using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.View {
	/// <summary>
	/// The binder of a week calendar's day cells: Bind receives a WeekDay.
	/// </summary>
	[Register ("com/solvovia/calendar/view/WeekDayBinder", "", "Com.Solvovia.Calendar.View.IWeekDayBinderInvoker")]
	public partial interface IWeekDayBinder : global::Com.Solvovia.Calendar.View.IBinder {
	}
}
