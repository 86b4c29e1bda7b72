using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.View {
	/// <summary>
	/// The margins around each month (or week) of a calendar, in pixels.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/view/MarginValues", DoNotGenerateAcw=true)]
	public sealed class MarginValues : global::Java.Lang.Object {

		public MarginValues (int start, int top, int end, int bottom)
		{
			Start = start;
			Top = top;
			End = end;
			Bottom = bottom;
		}

		public int Start { get; }

		public int Top { get; }

		public int End { get; }

		public int Bottom { get; }
	}
}
