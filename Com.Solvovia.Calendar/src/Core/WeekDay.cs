using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Core {
	/// <summary>
	/// One day cell of a week calendar: its date and where it stands against the calendar's date range.
	/// Two days are equal when both their date and their position are.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/core/WeekDay", DoNotGenerateAcw=true)]
	public sealed class WeekDay : global::Java.Lang.Object {

		public WeekDay (global::Org.Threeten.BP.LocalDate date, global::Com.Solvovia.Calendar.Core.WeekDayPosition position)
		{
			Date = date;
			Position = position;
		}

		public global::Org.Threeten.BP.LocalDate Date { get; }

		public global::Com.Solvovia.Calendar.Core.WeekDayPosition Position { get; }

		public override bool Equals (global::Java.Lang.Object obj)
		{
			return obj is WeekDay other && Equals (Date, other.Date) && Equals (Position, other.Position);
		}

		public override int JavaHashCode ()
		{
			return HashCode.Combine (Date, Position);
		}

		public override string ToString ()
		{
			return $"WeekDay(date={Date}, position={Position})";
		}
	}
}
