using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.View {
	/// <summary>
	/// The binder of a month's header or footer: Bind receives the CalendarMonth.
	/// </summary>
	[Register ("com/solvovia/calendar/view/MonthHeaderFooterBinder", "", "Com.Solvovia.Calendar.View.IMonthHeaderFooterBinderInvoker")]
	public partial interface IMonthHeaderFooterBinder : global::Com.Solvovia.Calendar.View.IBinder {
	}
}
