/*
 * Exposes two static Java overloads named checkDateRange, one over a pair of LocalDate values and
 * one over a pair of YearMonth values. Each overload caches its own method ID in a separate static
 * field, since the two share a name and are told apart only by their descriptors. Neither returns
 * a value, and both keep their arguments alive until the JNI call has returned.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Data {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='UtilsKt']"
	[global::Android.Runtime.Register ("com/solvovia/calendar/data/UtilsKt", DoNotGenerateAcw=true)]
	public sealed partial class UtilsKt : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference, filled by JNIEnv.FindClass on the first class_ref read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/solvovia/calendar/data/UtilsKt", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UtilsKt); }
		}

		internal UtilsKt (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID for the LocalDate overload, kept apart from the YearMonth overload's ID.
		/// </summary>
		internal static IntPtr id_checkDateRange_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='UtilsKt']/method[@name='checkDateRange' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='org.threeten.bp.LocalDate']]"
		[Register ("checkDateRange", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)V", "")]
		public static unsafe void CheckDateRange (global::Org.Threeten.BP.LocalDate? startDate, global::Org.Threeten.BP.LocalDate? endDate)
		{
			// The descriptor, not the name, selects the LocalDate overload; passing the YearMonth
			// descriptor here would bind the other Java method.
			if (id_checkDateRange_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_checkDateRange_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetStaticMethodID (class_ref, "checkDateRange", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (startDate);
			__args [1] = new JValue (endDate);
			// The descriptor ends in V, so the call gives back nothing. A Java exception raised by
			// the call surfaces in managed code as an exception.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_checkDateRange_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_, __args);
			GC.KeepAlive (startDate);
			GC.KeepAlive (endDate);
		}

		/// <summary>
		/// Method ID for the YearMonth overload.
		/// </summary>
		internal static IntPtr id_checkDateRange_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='UtilsKt']/method[@name='checkDateRange' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.YearMonth'] and parameter[2][@type='org.threeten.bp.YearMonth']]"
		[Register ("checkDateRange", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)V", "")]
		public static unsafe void CheckDateRange (global::Org.Threeten.BP.YearMonth? startMonth, global::Org.Threeten.BP.YearMonth? endMonth)
		{
			// Same lazy lookup, keyed by the YearMonth descriptor.
			if (id_checkDateRange_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_ == IntPtr.Zero)
				id_checkDateRange_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_ = JNIEnv.GetStaticMethodID (class_ref, "checkDateRange", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (startMonth);
			__args [1] = new JValue (endMonth);
			// Void call like the LocalDate overload; the two overloads share no state except
			// class_ref.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_checkDateRange_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_, __args);
			GC.KeepAlive (startMonth);
			GC.KeepAlive (endMonth);
		}
	}
}
