/*
 * Exposes four static Java functions of the class named in the Register attribute. One takes a
 * start date, an end date and a DayOfWeek and returns a WeekDateRange wrapper. One takes a
 * LocalDate, an int offset and two more LocalDate values and returns a WeekData wrapper. The last
 * two take two LocalDate values each and return a primitive int. All four share one pattern: a
 * cached class reference, a method ID cached per method on first use, arguments packed into a
 * stack JValue array in descriptor order, a static JNI call, and GC.KeepAlive on every reference
 * argument afterwards.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Data {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='WeekDataKt']"
	[global::Android.Runtime.Register ("com/solvovia/calendar/data/WeekDataKt", DoNotGenerateAcw=true)]
	public sealed partial class WeekDataKt : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference; JNIEnv.FindClass fills it on the first class_ref read
		/// and later reads reuse it.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/solvovia/calendar/data/WeekDataKt", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
		/// managed type this binding represents.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WeekDataKt); }
		}

		internal WeekDataKt (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached method ID for getWeekCalendarAdjustedRange; zero until the first call.
		/// </summary>
		internal static IntPtr id_getWeekCalendarAdjustedRange_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='WeekDataKt']/method[@name='getWeekCalendarAdjustedRange' and count(parameter)=3 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='org.threeten.bp.LocalDate'] and parameter[3][@type='org.threeten.bp.DayOfWeek']]"
		[Register ("getWeekCalendarAdjustedRange", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/DayOfWeek;)Lcom/solvovia/calendar/data/WeekDateRange;", "")]
		public static unsafe global::Com.Solvovia.Calendar.Data.WeekDateRange? GetWeekCalendarAdjustedRange (global::Org.Threeten.BP.LocalDate? startDate, global::Org.Threeten.BP.LocalDate? endDate, global::Org.Threeten.BP.DayOfWeek? firstDayOfWeek)
		{
			// The descriptor's return type is WeekDateRange, so a mismatch between this string and
			// the Java method makes the lookup fail rather than bind something else.
			if (id_getWeekCalendarAdjustedRange_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_ == IntPtr.Zero)
				id_getWeekCalendarAdjustedRange_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_ = JNIEnv.GetStaticMethodID (class_ref, "getWeekCalendarAdjustedRange", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/DayOfWeek;)Lcom/solvovia/calendar/data/WeekDateRange;");
			// Three object slots in order: startDate, endDate, firstDayOfWeek; there is no
			// primitive argument here.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (startDate);
			__args [1] = new JValue (endDate);
			__args [2] = new JValue (firstDayOfWeek);
			// The local reference from the call is wrapped as WeekDateRange; a null Java result
			// gives null.
			global::Com.Solvovia.Calendar.Data.WeekDateRange? __ret = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Data.WeekDateRange> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getWeekCalendarAdjustedRange_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_, __args), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (startDate);
			GC.KeepAlive (endDate);
			GC.KeepAlive (firstDayOfWeek);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for getWeekCalendarData, whose descriptor mixes a primitive int with
		/// three LocalDate references.
		/// </summary>
		internal static IntPtr id_getWeekCalendarData_Lorg_threeten_bp_LocalDate_ILorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='WeekDataKt']/method[@name='getWeekCalendarData' and count(parameter)=4 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='int'] and parameter[3][@type='org.threeten.bp.LocalDate'] and parameter[4][@type='org.threeten.bp.LocalDate']]"
		[Register ("getWeekCalendarData", "(Lorg/threeten/bp/LocalDate;ILorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)Lcom/solvovia/calendar/data/WeekData;", "")]
		public static unsafe global::Com.Solvovia.Calendar.Data.WeekData? GetWeekCalendarData (global::Org.Threeten.BP.LocalDate? startDateAdjusted, int offset, global::Org.Threeten.BP.LocalDate? desiredStartDate, global::Org.Threeten.BP.LocalDate? desiredEndDate)
		{
			if (id_getWeekCalendarData_Lorg_threeten_bp_LocalDate_ILorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_getWeekCalendarData_Lorg_threeten_bp_LocalDate_ILorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetStaticMethodID (class_ref, "getWeekCalendarData", "(Lorg/threeten/bp/LocalDate;ILorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)Lcom/solvovia/calendar/data/WeekData;");
			// Slot order follows the descriptor LocalDate, I, LocalDate, LocalDate. Slot 1 holds
			// offset by value; the others hold handles.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (startDateAdjusted);
			__args [1] = new JValue (offset);
			__args [2] = new JValue (desiredStartDate);
			__args [3] = new JValue (desiredEndDate);
			// The returned reference is wrapped as WeekData with TransferLocalRef, or gives null
			// if Java returned null.
			global::Com.Solvovia.Calendar.Data.WeekData? __ret = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Data.WeekData> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getWeekCalendarData_Lorg_threeten_bp_LocalDate_ILorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_, __args), JniHandleOwnership.TransferLocalRef);
			// Only the three LocalDate wrappers need keeping alive; offset was copied into its
			// JValue as a plain int.
			GC.KeepAlive (startDateAdjusted);
			GC.KeepAlive (desiredStartDate);
			GC.KeepAlive (desiredEndDate);
			return __ret;
		}

		internal static IntPtr id_getWeekIndex_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='WeekDataKt']/method[@name='getWeekIndex' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='org.threeten.bp.LocalDate']]"
		[Register ("getWeekIndex", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)I", "")]
		public static unsafe int GetWeekIndex (global::Org.Threeten.BP.LocalDate? startDateAdjusted, global::Org.Threeten.BP.LocalDate? date)
		{
			// Same lazy lookup; the descriptor ends in I, so the method yields a primitive int.
			if (id_getWeekIndex_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_getWeekIndex_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetStaticMethodID (class_ref, "getWeekIndex", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (startDateAdjusted);
			__args [1] = new JValue (date);
			// CallStaticIntMethod returns the Java int directly, with no wrapping or reference to
			// release.
			var __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_getWeekIndex_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_, __args);
			GC.KeepAlive (startDateAdjusted);
			GC.KeepAlive (date);
			return __ret;
		}

		internal static IntPtr id_getWeekIndicesCount_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='WeekDataKt']/method[@name='getWeekIndicesCount' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='org.threeten.bp.LocalDate']]"
		[Register ("getWeekIndicesCount", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)I", "")]
		public static unsafe int GetWeekIndicesCount (global::Org.Threeten.BP.LocalDate? startDateAdjusted, global::Org.Threeten.BP.LocalDate? endDateAdjusted)
		{
			// Looked up by the same two-LocalDate descriptor as getWeekIndex; only the method name
			// tells them apart.
			if (id_getWeekIndicesCount_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_getWeekIndicesCount_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetStaticMethodID (class_ref, "getWeekIndicesCount", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (startDateAdjusted);
			__args [1] = new JValue (endDateAdjusted);
			// Returns the Java int as is; both date wrappers are kept alive below until the call
			// has finished.
			var __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_getWeekIndicesCount_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_, __args);
			GC.KeepAlive (startDateAdjusted);
			GC.KeepAlive (endDateAdjusted);
			return __ret;
		}
	}
}
