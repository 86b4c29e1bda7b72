/*
 * Wraps the Java enum com.solvovia.calendar.core.WeekDayPosition for managed code and exposes
 * InDate, RangeDate and OutDate. Every constant follows one pattern: a static field holds the JNI
 * field ID, which is found on the first read and then reused. Each read fetches the Java object
 * and wraps it as a WeekDayPosition. class_ref resolves and keeps the Java class reference that
 * all three lookups share.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Core {
	/// <summary>
	/// Where a day of a week calendar stands: InDate comes before the calendar's start date, RangeDate lies between its start and end dates, OutDate comes after its end date.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/core/WeekDayPosition", DoNotGenerateAcw=true)]
	public sealed class WeekDayPosition : global::Java.Lang.Enum {

		static IntPtr InDate_jfieldId;

		[Register ("InDate")]
		public static global::Com.Solvovia.Calendar.Core.WeekDayPosition InDate {
			get {
				if (InDate_jfieldId == IntPtr.Zero)
					InDate_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "InDate", "Lcom/solvovia/calendar/core/WeekDayPosition;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.WeekDayPosition>(JNIEnv.GetStaticObjectField (class_ref, InDate_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Shared by all reads of RangeDate; it stays zero until the first read resolves it.
		/// </summary>
		static IntPtr RangeDate_jfieldId;

		[Register ("RangeDate")]
		public static global::Com.Solvovia.Calendar.Core.WeekDayPosition RangeDate {
			get {
				if (RangeDate_jfieldId == IntPtr.Zero)
					RangeDate_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RangeDate", "Lcom/solvovia/calendar/core/WeekDayPosition;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.WeekDayPosition>(JNIEnv.GetStaticObjectField (class_ref, RangeDate_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static IntPtr OutDate_jfieldId;

		[Register ("OutDate")]
		public static global::Com.Solvovia.Calendar.Core.WeekDayPosition OutDate {
			get {
				if (OutDate_jfieldId == IntPtr.Zero)
					OutDate_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OutDate", "Lcom/solvovia/calendar/core/WeekDayPosition;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.WeekDayPosition>(JNIEnv.GetStaticObjectField (class_ref, OutDate_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/solvovia/calendar/core/WeekDayPosition", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WeekDayPosition); }
		}

		/// <summary>
		/// Internal, so instances wrap references handed over from Java rather than being created
		/// by callers in managed code.
		/// </summary>
		internal WeekDayPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
