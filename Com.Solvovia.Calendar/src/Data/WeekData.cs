/*
 * Wraps instances of the Java WeekData class. It offers a Week read through an instance getter and
 * a Copy method that takes three LocalDate values and returns another WeekData wrapper. Unlike the
 * static helper classes, both members call through this object's Handle with GetMethodID, so they
 * need a live wrapped instance, which the runtime creates through the internal constructor.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.Data {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='WeekData']"
	[global::Android.Runtime.Register ("com/solvovia/calendar/data/WeekData", DoNotGenerateAcw=true)]
	public sealed partial class WeekData : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference used for method ID lookups; FindClass fills it on the
		/// first class_ref read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/solvovia/calendar/data/WeekData", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WeekData); }
		}

		/// <summary>
		/// The runtime calls this to wrap an existing Java WeekData; managed code outside the
		/// assembly cannot create one.
		/// </summary>
		internal WeekData (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Static and shared by all instances, because a JNI method ID belongs to the class, not to
		/// any one object.
		/// </summary>
		static IntPtr id_getWeek;
		public global::Com.Solvovia.Calendar.Core.Week? Week {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='WeekData']/method[@name='getWeek' and count(parameter)=0]"
			[Register ("getWeek", "()Lcom/solvovia/calendar/core/Week;", "")]
			get {
				// Each read calls into Java and wraps the result anew; the property keeps no
				// managed copy of the Week.
				if (id_getWeek == IntPtr.Zero)
					id_getWeek = JNIEnv.GetMethodID (class_ref, "getWeek", "()Lcom/solvovia/calendar/core/Week;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.Week> (JNIEnv.CallObjectMethod  (Handle, id_getWeek), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID of the instance method copy, looked up with GetMethodID rather than
		/// GetStaticMethodID.
		/// </summary>
		static IntPtr id_copy_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.data']/class[@name='WeekData']/method[@name='copy' and count(parameter)=3 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='org.threeten.bp.LocalDate'] and parameter[3][@type='org.threeten.bp.LocalDate']]"
		[Register ("copy", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)Lcom/solvovia/calendar/data/WeekData;", "")]
		public unsafe global::Com.Solvovia.Calendar.Data.WeekData? Copy (global::Org.Threeten.BP.LocalDate? firstDayInWeek, global::Org.Threeten.BP.LocalDate? desiredStartDate, global::Org.Threeten.BP.LocalDate? desiredEndDate)
		{
			if (id_copy_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_copy_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "copy", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)Lcom/solvovia/calendar/data/WeekData;");
			// Three object slots in descriptor order: firstDayInWeek, desiredStartDate,
			// desiredEndDate. A null argument becomes a null reference.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (firstDayInWeek);
			__args [1] = new JValue (desiredStartDate);
			__args [2] = new JValue (desiredEndDate);
			// Invoked on this instance's Handle. The returned local reference is wrapped as
			// WeekData, or gives null if Java returned null.
			global::Com.Solvovia.Calendar.Data.WeekData? __ret = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Data.WeekData> (JNIEnv.CallObjectMethod  (Handle, id_copy_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_, __args), JniHandleOwnership.TransferLocalRef);
			// All three LocalDate wrappers stay alive until the call returns, so their handles
			// stay valid during it.
			GC.KeepAlive (firstDayInWeek);
			GC.KeepAlive (desiredStartDate);
			GC.KeepAlive (desiredEndDate);
			return __ret;
		}

	}
}
