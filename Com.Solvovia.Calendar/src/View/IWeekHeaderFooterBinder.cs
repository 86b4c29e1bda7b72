using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.View {
	/// <summary>
	/// The binder of a week's header or footer: Bind receives the Week.
	/// </summary>
	[Register ("com/solvovia/calendar/view/WeekHeaderFooterBinder", "", "Com.Solvovia.Calendar.View.IWeekHeaderFooterBinderInvoker")]
	public partial interface IWeekHeaderFooterBinder : global::Com.Solvovia.Calendar.View.IBinder {
	}
}
