/*
 * Exposes four static Java functions of the class named in the Register attribute to managed code.
 * They take org.threeten.bp YearMonth and DayOfWeek values, an int and an OutDateStyle, and return
 * either a MonthData wrapper or a plain int. Every method follows the same path: resolve the Java
 * class through class_ref, look up its own method ID once and cache it, pack the arguments into a
 * stack-allocated JValue array in descriptor order, make the static JNI call, then keep the
 * managed arguments alive until the call has returned. The class handle and every method ID are
 * static state filled lazily on first use, so no setup call is needed before any method.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Data {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='MonthDataKt']"
	[global::Android.Runtime.Register ("com/solvovia/calendar/data/MonthDataKt", DoNotGenerateAcw=true)]
	public sealed partial class MonthDataKt : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference; JNIEnv.FindClass fills it on the first class_ref read,
		/// and later reads reuse it instead of searching for the class again.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/solvovia/calendar/data/MonthDataKt", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and which
		/// managed type this binding represents.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MonthDataKt); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; the ownership argument says what
		/// the wrapper does with the given JNI reference. Being internal, it cannot be called from
		/// outside the assembly.
		/// </summary>
		internal MonthDataKt (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI method ID for getCalendarMonthData; zero means it has not been looked up yet.
		/// </summary>
		internal static IntPtr id_getCalendarMonthData_Lorg_threeten_bp_YearMonth_ILorg_threeten_bp_DayOfWeek_Lcom_solvovia_calendar_core_OutDateStyle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='MonthDataKt']/method[@name='getCalendarMonthData' and count(parameter)=4 and parameter[1][@type='org.threeten.bp.YearMonth'] and parameter[2][@type='int'] and parameter[3][@type='org.threeten.bp.DayOfWeek'] and parameter[4][@type='com.solvovia.calendar.core.OutDateStyle']]"
		[Register ("getCalendarMonthData", "(Lorg/threeten/bp/YearMonth;ILorg/threeten/bp/DayOfWeek;Lcom/solvovia/calendar/core/OutDateStyle;)Lcom/solvovia/calendar/data/MonthData;", "")]
		public static unsafe global::Com.Solvovia.Calendar.Data.MonthData? GetCalendarMonthData (global::Org.Threeten.BP.YearMonth? startMonth, int offset, global::Org.Threeten.BP.DayOfWeek? firstDayOfWeek, global::Com.Solvovia.Calendar.Core.OutDateStyle? outDateStyle)
		{
			// Lazy lookup by name and descriptor on the first call. Concurrent first calls may
			// each do the lookup and store the same ID. The descriptor must match the Java method
			// exactly or the lookup fails.
			if (id_getCalendarMonthData_Lorg_threeten_bp_YearMonth_ILorg_threeten_bp_DayOfWeek_Lcom_solvovia_calendar_core_OutDateStyle_ == IntPtr.Zero)
				id_getCalendarMonthData_Lorg_threeten_bp_YearMonth_ILorg_threeten_bp_DayOfWeek_Lcom_solvovia_calendar_core_OutDateStyle_ = JNIEnv.GetStaticMethodID (class_ref, "getCalendarMonthData", "(Lorg/threeten/bp/YearMonth;ILorg/threeten/bp/DayOfWeek;Lcom/solvovia/calendar/core/OutDateStyle;)Lcom/solvovia/calendar/data/MonthData;");
			// Slots follow the descriptor order YearMonth, I, DayOfWeek, OutDateStyle. Slot 1
			// carries offset as a primitive int; the other slots carry object references, or a
			// null reference when the argument is null.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (startMonth);
			__args [1] = new JValue (offset);
			__args [2] = new JValue (firstDayOfWeek);
			__args [3] = new JValue (outDateStyle);
			// TransferLocalRef hands the local reference returned by the call to GetObject, which
			// wraps it as MonthData; a null Java result gives null.
			global::Com.Solvovia.Calendar.Data.MonthData? __ret = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Data.MonthData> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getCalendarMonthData_Lorg_threeten_bp_YearMonth_ILorg_threeten_bp_DayOfWeek_Lcom_solvovia_calendar_core_OutDateStyle_, __args), JniHandleOwnership.TransferLocalRef);
			// The JValues hold only raw handles, so these calls stop the wrappers from being
			// collected and their handles released before the JNI call finishes. offset is a plain
			// int and needs no such call.
			GC.KeepAlive (startMonth);
			GC.KeepAlive (firstDayOfWeek);
			GC.KeepAlive (outDateStyle);
			return __ret;
		}

		internal static IntPtr id_getHeatMapCalendarMonthData_Lorg_threeten_bp_YearMonth_ILorg_threeten_bp_DayOfWeek_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='MonthDataKt']/method[@name='getHeatMapCalendarMonthData' and count(parameter)=3 and parameter[1][@type='org.threeten.bp.YearMonth'] and parameter[2][@type='int'] and parameter[3][@type='org.threeten.bp.DayOfWeek']]"
		[Register ("getHeatMapCalendarMonthData", "(Lorg/threeten/bp/YearMonth;ILorg/threeten/bp/DayOfWeek;)Lcom/solvovia/calendar/data/MonthData;", "")]
		public static unsafe global::Com.Solvovia.Calendar.Data.MonthData? GetHeatMapCalendarMonthData (global::Org.Threeten.BP.YearMonth? startMonth, int offset, global::Org.Threeten.BP.DayOfWeek? firstDayOfWeek)
		{
			// Same lazy lookup as GetCalendarMonthData, with a three-parameter descriptor that has
			// no OutDateStyle.
			if (id_getHeatMapCalendarMonthData_Lorg_threeten_bp_YearMonth_ILorg_threeten_bp_DayOfWeek_ == IntPtr.Zero)
				id_getHeatMapCalendarMonthData_Lorg_threeten_bp_YearMonth_ILorg_threeten_bp_DayOfWeek_ = JNIEnv.GetStaticMethodID (class_ref, "getHeatMapCalendarMonthData", "(Lorg/threeten/bp/YearMonth;ILorg/threeten/bp/DayOfWeek;)Lcom/solvovia/calendar/data/MonthData;");
			// Three slots in descriptor order: YearMonth, I, DayOfWeek.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (startMonth);
			__args [1] = new JValue (offset);
			__args [2] = new JValue (firstDayOfWeek);
			global::Com.Solvovia.Calendar.Data.MonthData? __ret = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Data.MonthData> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getHeatMapCalendarMonthData_Lorg_threeten_bp_YearMonth_ILorg_threeten_bp_DayOfWeek_, __args), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (startMonth);
			GC.KeepAlive (firstDayOfWeek);
			return __ret;
		}

		internal static IntPtr id_getMonthIndex_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='MonthDataKt']/method[@name='getMonthIndex' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.YearMonth'] and parameter[2][@type='org.threeten.bp.YearMonth']]"
		[Register ("getMonthIndex", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)I", "")]
		public static unsafe int GetMonthIndex (global::Org.Threeten.BP.YearMonth? startMonth, global::Org.Threeten.BP.YearMonth? targetMonth)
		{
			// The descriptor ends in I, so the Java method returns a primitive int and no object
			// wrapping is involved.
			if (id_getMonthIndex_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_ == IntPtr.Zero)
				id_getMonthIndex_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_ = JNIEnv.GetStaticMethodID (class_ref, "getMonthIndex", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (startMonth);
			__args [1] = new JValue (targetMonth);
			// CallStaticIntMethod returns the Java int directly; there is no local reference to
			// release.
			var __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_getMonthIndex_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_, __args);
			GC.KeepAlive (startMonth);
			GC.KeepAlive (targetMonth);
			return __ret;
		}

		internal static IntPtr id_getMonthIndicesCount_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='MonthDataKt']/method[@name='getMonthIndicesCount' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.YearMonth'] and parameter[2][@type='org.threeten.bp.YearMonth']]"
		[Register ("getMonthIndicesCount", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)I", "")]
		public static unsafe int GetMonthIndicesCount (global::Org.Threeten.BP.YearMonth? startMonth, global::Org.Threeten.BP.YearMonth? endMonth)
		{
			// Same shape as GetMonthIndex: two YearMonth references in, a primitive int out, with
			// its own cached method ID.
			if (id_getMonthIndicesCount_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_ == IntPtr.Zero)
				id_getMonthIndicesCount_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_ = JNIEnv.GetStaticMethodID (class_ref, "getMonthIndicesCount", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (startMonth);
			__args [1] = new JValue (endMonth);
			var __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_getMonthIndicesCount_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_, __args);
			// Both YearMonth wrappers are kept alive past the call because only their handles were
			// placed in the JValue array.
			GC.KeepAlive (startMonth);
			GC.KeepAlive (endMonth);
			return __ret;
		}
	}
}
