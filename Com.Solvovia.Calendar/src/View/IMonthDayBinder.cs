using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.View {
	/// <summary>
	/// The binder of a month calendar's day cells: Bind receives a CalendarDay.
	/// </summary>
	[Register ("com/solvovia/calendar/view/MonthDayBinder", "", "Com.Solvovia.Calendar.View.IMonthDayBinderInvoker")]
	public partial interface IMonthDayBinder : global::Com.Solvovia.Calendar.View.IBinder {
	}
}
