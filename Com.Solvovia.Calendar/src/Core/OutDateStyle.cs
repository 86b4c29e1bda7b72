/*
 * Wraps the Java enum com.solvovia.calendar.core.OutDateStyle and exposes its two constants to
 * managed code. Each property caches its JNI static field ID on first use and wraps the field's
 * current value on every read. class_ref resolves the Java class once and feeds both lookups.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Core {
	/// <summary>
	/// How a month calendar ends: EndOfRow fills the last week of the month with out-dates, EndOfGrid also adds whole weeks of out-dates so every month has six rows.
	/// </summary>
	[global::Android.Runtime.Register ("com/solvovia/calendar/core/OutDateStyle", DoNotGenerateAcw=true)]
	public sealed class OutDateStyle : global::Java.Lang.Enum {

		static IntPtr EndOfRow_jfieldId;

		[Register ("EndOfRow")]
		public static global::Com.Solvovia.Calendar.Core.OutDateStyle EndOfRow {
			get {
				// The signature string passed below must name this same Java class as the field's
				// type, or the field lookup does not find the constant.
				if (EndOfRow_jfieldId == IntPtr.Zero)
					EndOfRow_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EndOfRow", "Lcom/solvovia/calendar/core/OutDateStyle;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.OutDateStyle>(JNIEnv.GetStaticObjectField (class_ref, EndOfRow_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static IntPtr EndOfGrid_jfieldId;

		[Register ("EndOfGrid")]
		public static global::Com.Solvovia.Calendar.Core.OutDateStyle EndOfGrid {
			get {
				if (EndOfGrid_jfieldId == IntPtr.Zero)
					EndOfGrid_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EndOfGrid", "Lcom/solvovia/calendar/core/OutDateStyle;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.OutDateStyle>(JNIEnv.GetStaticObjectField (class_ref, EndOfGrid_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/solvovia/calendar/core/OutDateStyle", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (OutDateStyle); }
		}

		/// <summary>
		/// The binding runtime calls this with an existing Java reference; transfer tells the base
		/// class whether it takes over that reference.
		/// </summary>
		internal OutDateStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
