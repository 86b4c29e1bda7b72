using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.View {
	/// <summary>
	/// Holds the view of one calendar cell, made once by a binder's Create and handed back to its
	/// Bind each time the cell shows other data. Binders derive their own containers from it to
	/// keep the child views they fill.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/view/ViewContainer", DoNotGenerateAcw=true)]
	public abstract class ViewContainer : global::Java.Lang.Object {

		protected ViewContainer (global::Android.Views.View view)
		{
			View = view;
		}

		public global::Android.Views.View View { get; }
	}
}
