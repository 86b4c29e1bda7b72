using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.View {
	/// <summary>
	/// What a calendar asks of the app for each cell: Create makes the container that holds a cell's
	/// view once, Bind fills that container with the data of the cell shown in it (a day, a month, a
	/// week).
	/// </summary>
	[Register ("com/solvovia/calendar/view/Binder", "", "Com.Solvovia.Calendar.View.IBinderInvoker")]
	public partial interface IBinder : IJavaObject {

		[Register ("bind", "(Lcom/solvovia/calendar/view/ViewContainer;Ljava/lang/Object;)V", "GetBind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_Handler:Com.Solvovia.Calendar.View.IBinderInvoker, Com.Solvovia.Calendar")]
		void Bind (global::Java.Lang.Object container, global::Java.Lang.Object data);

		[Register ("create", "(Landroid/view/View;)Lcom/solvovia/calendar/view/ViewContainer;", "GetCreate_Landroid_view_View_Handler:Com.Solvovia.Calendar.View.IBinderInvoker, Com.Solvovia.Calendar")]
		global::Java.Lang.Object Create (global::Android.Views.View view);
	}
}
