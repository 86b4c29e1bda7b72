using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Core {
	/// <summary>
	/// One day cell of a month calendar: its date and where it stands against the month shown.
	/// Two days are equal when both their date and their position are.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/core/CalendarDay", DoNotGenerateAcw=true)]
	public sealed class CalendarDay : global::Java.Lang.Object {

		public CalendarDay (global::Org.Threeten.BP.LocalDate date, global::Com.Solvovia.Calendar.Core.DayPosition position)
		{
			Date = date;
			Position = position;
		}

		public global::Org.Threeten.BP.LocalDate Date { get; }

		public global::Com.Solvovia.Calendar.Core.DayPosition Position { get; }

		public override bool Equals (global::Java.Lang.Object obj)
		{
			return obj is CalendarDay other && Equals (Date, other.Date) && Equals (Position, other.Position);
		}

		public override int JavaHashCode ()
		{
			return HashCode.Combine (Date, Position);
		}

		public override string ToString ()
		{
			return $"CalendarDay(date={Date}, position={Position})";
		}
	}
}
