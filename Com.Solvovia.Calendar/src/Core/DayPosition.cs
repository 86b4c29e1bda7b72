/*
 * Wraps the Java enum com.solvovia.calendar.core.DayPosition so managed code can read its three
 * constants. Each constant property looks up its Java static field once and keeps the field ID. It
 * then reads the field on every call and wraps the returned reference in a DayPosition. class_ref
 * supplies the Java class for those lookups, and instances are only built from existing Java
 * references.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Core {
	/// <summary>
	/// Where a day of a month calendar stands: InDate belongs to the month before and fills the first row, MonthDate belongs to the month shown, OutDate belongs to the month after and fills the last row(s).
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/core/DayPosition", DoNotGenerateAcw=true)]
	public sealed class DayPosition : global::Java.Lang.Enum {

		/// <summary>
		/// Zero until the first read of InDate; afterwards it holds the JNI field ID that every
		/// later read reuses.
		/// </summary>
		static IntPtr InDate_jfieldId;

		[Register ("InDate")]
		public static global::Com.Solvovia.Calendar.Core.DayPosition InDate {
			get {
				if (InDate_jfieldId == IntPtr.Zero)
					InDate_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "InDate", "Lcom/solvovia/calendar/core/DayPosition;");
				// Each read fetches the field again and wraps it. TransferLocalRef hands the local
				// reference from GetStaticObjectField to the wrapper, which becomes responsible
				// for releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.DayPosition>(JNIEnv.GetStaticObjectField (class_ref, InDate_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static IntPtr MonthDate_jfieldId;

		[Register ("MonthDate")]
		public static global::Com.Solvovia.Calendar.Core.DayPosition MonthDate {
			get {
				if (MonthDate_jfieldId == IntPtr.Zero)
					MonthDate_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MonthDate", "Lcom/solvovia/calendar/core/DayPosition;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.DayPosition>(JNIEnv.GetStaticObjectField (class_ref, MonthDate_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static IntPtr OutDate_jfieldId;

		[Register ("OutDate")]
		public static global::Com.Solvovia.Calendar.Core.DayPosition OutDate {
			get {
				if (OutDate_jfieldId == IntPtr.Zero)
					OutDate_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OutDate", "Lcom/solvovia/calendar/core/DayPosition;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.DayPosition>(JNIEnv.GetStaticObjectField (class_ref, OutDate_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle on the first call and returns it afterwards, so the
		/// lookup of the class by name happens only once.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/solvovia/calendar/core/DayPosition", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DayPosition); }
		}

		internal DayPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
