/*
 * Lets managed code and Java share four calendar view callback interfaces and one Java enum
 * through JNI. Each invoker class wraps a Java object that implements one interface. Its Bind and
 * Create look up the Java method on first use and call it with local references that are released
 * afterward. Its static n_ methods run the other way: they turn raw handles from Java into managed
 * wrappers and forward to a managed implementation. The four invokers follow one pattern and
 * differ only in the Java type they check against and the interface they expose, while DaySize
 * reads static fields and calls static methods on a Java enum class, caching each field and method
 * ID after its first lookup.
 */
using System;
using Android.Runtime;

namespace Com.Solvovia.Calendar.View {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='Binder']"
	[Register ("com/solvovia/calendar/view/Binder", DoNotGenerateAcw=true)]
	internal class IBinderInvoker : global::Java.Lang.Object,
		global::Com.Solvovia.Calendar.View.IBinder
	{
		/// <summary>
		/// Resolved once, when the type is initialized; only Validate reads it, to check that a
		/// handle given to the constructor is an instance of the Java Binder type before it is
		/// wrapped.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/solvovia/calendar/view/Binder");

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not to the interface,
		/// created in the constructor and released in Dispose; the bind and create method IDs are
		/// looked up against it, so they resolve on the implementing class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper stands for, here the
		/// wrapped object's own class held in class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed type reported to the base class together with ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IBinderInvoker); }
		}

		/// <summary>
		/// Returns the managed object bound to the handle, typed as IBinder; the transfer flag says
		/// whether the wrapper takes over the caller's JNI reference, so with TransferLocalRef the
		/// caller must not delete that reference itself.
		/// </summary>
		public static global::Com.Solvovia.Calendar.View.IBinder? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IBinder> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base call, before the base class stores the handle, so a
		/// handle of the wrong Java type throws InvalidCastException naming its actual class
		/// instead of being wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.solvovia.calendar.view.Binder"));
			return handle;
		}

		/// <summary>
		/// Releases the per-instance class reference before the base disposes the handle, then
		/// zeroes the field so a second Dispose skips DeleteGlobalRef rather than releasing the
		/// same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate has already run through the base call; the local class reference from
		/// GetObjectClass is promoted to a global one, which stays valid across JNI calls and
		/// threads, and the local copy is deleted at once so the constructor leaves no local
		/// reference behind.
		/// </summary>
		public IBinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// JNI-callable delegate for n_Bind, null until first requested and reused afterward.
		/// </summary>
		static Delegate? cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first call only, casting n_Bind to the delegate type matching
		/// its parameters; keeping it in a static field returns the same instance each time and
		/// keeps it alive while Java may still call it.
		/// </summary>
		static Delegate GetBind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_Handler ()
		{
			if (cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ == null)
				cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_);
			return cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
		}

		/// <summary>
		/// Runs when Java calls bind on an object backed by a managed implementation: all three
		/// handles are wrapped with DoNotTransfer because the references belong to the Java caller,
		/// then the managed Bind runs; a zero container or data handle reaches Bind as null despite
		/// the null-forgiving operators.
		/// </summary>
		static void n_Bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_container, IntPtr native_data)
		{
			global::Com.Solvovia.Calendar.View.IBinder? __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? container = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_container, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? data = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_data, JniHandleOwnership.DoNotTransfer);
			__this.Bind (container!, data!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for bind, cached per instance because it is resolved against this instance's
		/// class_ref; IntPtr.Zero means not yet looked up.
		/// </summary>
		IntPtr id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
		/// <summary>
		/// Turns both arguments into fresh local references and passes them in a two-slot stack
		/// array in the order of the Java signature, container first, then calls the Java method
		/// and deletes both references; a null argument becomes a zero handle, which Java receives
		/// as null.
		/// </summary>
		public unsafe void Bind (global::Java.Lang.Object container, global::Java.Lang.Object data)
		{
			if (id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ == IntPtr.Zero)
				id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "bind", "(Lcom/solvovia/calendar/view/ViewContainer;Ljava/lang/Object;)V");
			IntPtr native_container = JNIEnv.ToLocalJniHandle (container);
			IntPtr native_data = JNIEnv.ToLocalJniHandle (data);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_container);
			__args [1] = new JValue (native_data);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_container);
			JNIEnv.DeleteLocalRef (native_data);
		}

		/// <summary>
		/// JNI-callable delegate for n_Create, filled on first request.
		/// </summary>
		static Delegate? cb_create_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Same caching as the bind handler, for the one-argument create callback.
		/// </summary>
		static Delegate GetCreate_Landroid_view_View_Handler ()
		{
			if (cb_create_Landroid_view_View_ == null)
				cb_create_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Create_Landroid_view_View_);
			return cb_create_Landroid_view_View_;
		}

		/// <summary>
		/// Runs when Java calls create: the view handle is wrapped without taking ownership, the
		/// managed Create runs, and its result goes back as a new local reference that the JNI
		/// return hands to the Java caller; a null result becomes a zero handle.
		/// </summary>
		static IntPtr n_Create_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Com.Solvovia.Calendar.View.IBinder? __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Create (view!));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for create, cached per instance against class_ref.
		/// </summary>
		IntPtr id_create_Landroid_view_View_;
		/// <summary>
		/// Passes the view wrapper straight into the JValue, so no local reference is made or
		/// deleted here; the returned ViewContainer reference is wrapped with TransferLocalRef, so
		/// the wrapper owns it, and the result is typed only as Java.Lang.Object.
		/// </summary>
		public unsafe global::Java.Lang.Object Create (global::Android.Views.View view)
		{
			if (id_create_Landroid_view_View_ == IntPtr.Zero)
				id_create_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "create", "(Landroid/view/View;)Lcom/solvovia/calendar/view/ViewContainer;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (view);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_create_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef)!;
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='DaySize']"
	[global::Android.Runtime.Register ("com/solvovia/calendar/view/DaySize", DoNotGenerateAcw=true)]
	public sealed class DaySize : global::Java.Lang.Enum {

		/// <summary>
		/// Static field IDs of the enum constants, shared by all callers and each filled on first
		/// read of its property; IntPtr.Zero means not yet resolved.
		/// </summary>
		static IntPtr FreeForm_jfieldId;

		static IntPtr Rectangle_jfieldId;

		static IntPtr SeventhWidth_jfieldId;

		static IntPtr Square_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='DaySize']/field[@name='FreeForm']"
		[Register ("FreeForm")]
		public static global::Com.Solvovia.Calendar.View.DaySize FreeForm {
			get {
				if (FreeForm_jfieldId == IntPtr.Zero)
					FreeForm_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FreeForm", "Lcom/solvovia/calendar/view/DaySize;");
				// Only the field ID is cached: each read fetches the static field again and wraps
				// the returned local reference with TransferLocalRef, which hands ownership of
				// that reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.DaySize>(JNIEnv.GetStaticObjectField (class_ref, FreeForm_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='DaySize']/field[@name='Rectangle']"
		[Register ("Rectangle")]
		public static global::Com.Solvovia.Calendar.View.DaySize Rectangle {
			get {
				if (Rectangle_jfieldId == IntPtr.Zero)
					Rectangle_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Rectangle", "Lcom/solvovia/calendar/view/DaySize;");
				// Same lookup as FreeForm, against the Rectangle field.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.DaySize>(JNIEnv.GetStaticObjectField (class_ref, Rectangle_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='DaySize']/field[@name='SeventhWidth']"
		[Register ("SeventhWidth")]
		public static global::Com.Solvovia.Calendar.View.DaySize SeventhWidth {
			get {
				if (SeventhWidth_jfieldId == IntPtr.Zero)
					SeventhWidth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SeventhWidth", "Lcom/solvovia/calendar/view/DaySize;");
				// Same lookup as FreeForm, against the SeventhWidth field.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.DaySize>(JNIEnv.GetStaticObjectField (class_ref, SeventhWidth_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='DaySize']/field[@name='Square']"
		[Register ("Square")]
		public static global::Com.Solvovia.Calendar.View.DaySize Square {
			get {
				if (Square_jfieldId == IntPtr.Zero)
					Square_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Square", "Lcom/solvovia/calendar/view/DaySize;");
				// Same lookup as FreeForm, against the Square field.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.DaySize>(JNIEnv.GetStaticObjectField (class_ref, Square_jfieldId), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cache slot that FindClass fills on the first class_ref read, so later reads return the
		/// stored handle without searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every static member of DaySize goes through this property, so the class is found lazily
		/// on first use, unlike the invokers, which resolve theirs when the type is initialized.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/solvovia/calendar/view/DaySize", ref java_class_handle);
			}
		}

		/// <summary>
		/// Unlike in the invokers, the threshold is the enum class itself, shared by every
		/// instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DaySize); }
		}

		/// <summary>
		/// Used when a Java DaySize reference is wrapped, as in the getters and methods here;
		/// transfer says whether the new wrapper owns javaReference.
		/// </summary>
		internal DaySize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static method ID for valueOf, resolved on first call.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='DaySize']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/solvovia/calendar/view/DaySize;", "")]
		unsafe public static global::Com.Solvovia.Calendar.View.DaySize ValueOf (string value)
		{
			// Creates a Java string from value and passes it to the enum's static valueOf, which
			// in Java accepts only a name exactly matching a declared constant; the string's local
			// reference is deleted in finally, so it is released whether the call returns or
			// throws.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/solvovia/calendar/view/DaySize;");
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				global::Com.Solvovia.Calendar.View.DaySize __ret;
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_value);
				__ret = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.DaySize> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
				return __ret!;
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Static method ID for values, resolved on first call.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='DaySize']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/solvovia/calendar/view/DaySize;", "")]
		public static new global::Com.Solvovia.Calendar.View.DaySize[] Values ()
		{
			// Java's values returns a new array holding every constant in declaration order;
			// GetArray turns it into a managed DaySize array and, with TransferLocalRef, takes
			// over the local array reference.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/solvovia/calendar/view/DaySize;");
			return (global::Com.Solvovia.Calendar.View.DaySize[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Solvovia.Calendar.View.DaySize));
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='MonthDayBinder']"
	[Register ("com/solvovia/calendar/view/MonthDayBinder", DoNotGenerateAcw=true)]
	internal class IMonthDayBinderInvoker : global::Java.Lang.Object,
		global::Com.Solvovia.Calendar.View.IMonthDayBinder
	{
		/// <summary>
		/// Same role as in IBinderInvoker, checked by Validate against the MonthDayBinder type.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/solvovia/calendar/view/MonthDayBinder");

		/// <summary>
		/// Global reference to the wrapped object's runtime class, owned by this instance until
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IMonthDayBinderInvoker); }
		}

		/// <summary>
		/// Returns the managed object bound to the handle, typed as IMonthDayBinder, with the same
		/// ownership rules for transfer as in IBinderInvoker.
		/// </summary>
		public static new global::Com.Solvovia.Calendar.View.IMonthDayBinder? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IMonthDayBinder> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles that are not MonthDayBinder instances before the base class stores them.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.solvovia.calendar.view.MonthDayBinder"));
			return handle;
		}

		/// <summary>
		/// Releases class_ref once and zeroes it so a repeated Dispose does nothing to it.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Promotes the object's class to a global reference and deletes the local one, as in
		/// IBinderInvoker.
		/// </summary>
		public IMonthDayBinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the bind delegate once and returns the same instance on later calls.
		/// </summary>
		static Delegate GetBind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_Handler ()
		{
			if (cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ == null)
				cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_);
			return cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
		}

		/// <summary>
		/// Wraps the Java caller's handles without taking ownership and forwards to the managed
		/// IMonthDayBinder.Bind.
		/// </summary>
		static void n_Bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_container, IntPtr native_data)
		{
			global::Com.Solvovia.Calendar.View.IMonthDayBinder? __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IMonthDayBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? container = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_container, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? data = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_data, JniHandleOwnership.DoNotTransfer);
			__this.Bind (container!, data!);
		}
#pragma warning restore 0169

		IntPtr id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
		/// <summary>
		/// Local references for both arguments are made before the call and deleted after it; the
		/// method ID is looked up on first use against this instance's class_ref.
		/// </summary>
		public unsafe void Bind (global::Java.Lang.Object container, global::Java.Lang.Object data)
		{
			if (id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ == IntPtr.Zero)
				id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "bind", "(Lcom/solvovia/calendar/view/ViewContainer;Ljava/lang/Object;)V");
			IntPtr native_container = JNIEnv.ToLocalJniHandle (container);
			IntPtr native_data = JNIEnv.ToLocalJniHandle (data);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_container);
			__args [1] = new JValue (native_data);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_container);
			JNIEnv.DeleteLocalRef (native_data);
		}

		static Delegate? cb_create_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the create delegate once and reuses it afterward.
		/// </summary>
		static Delegate GetCreate_Landroid_view_View_Handler ()
		{
			if (cb_create_Landroid_view_View_ == null)
				cb_create_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Create_Landroid_view_View_);
			return cb_create_Landroid_view_View_;
		}

		/// <summary>
		/// Returns the managed Create result as a new local reference for the Java caller, or a
		/// zero handle for null.
		/// </summary>
		static IntPtr n_Create_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Com.Solvovia.Calendar.View.IMonthDayBinder? __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IMonthDayBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Create (view!));
		}
#pragma warning restore 0169

		IntPtr id_create_Landroid_view_View_;
		/// <summary>
		/// The returned reference is owned by the new wrapper through TransferLocalRef; the view
		/// argument needs no local reference of its own.
		/// </summary>
		public unsafe global::Java.Lang.Object Create (global::Android.Views.View view)
		{
			if (id_create_Landroid_view_View_ == IntPtr.Zero)
				id_create_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "create", "(Landroid/view/View;)Lcom/solvovia/calendar/view/ViewContainer;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (view);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_create_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef)!;
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='MonthHeaderFooterBinder']"
	[Register ("com/solvovia/calendar/view/MonthHeaderFooterBinder", DoNotGenerateAcw=true)]
	internal class IMonthHeaderFooterBinderInvoker : global::Java.Lang.Object,
		global::Com.Solvovia.Calendar.View.IMonthHeaderFooterBinder
	{
		/// <summary>
		/// Checked by Validate against the MonthHeaderFooterBinder type; resolved once when the
		/// type is initialized.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/solvovia/calendar/view/MonthHeaderFooterBinder");

		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IMonthHeaderFooterBinderInvoker); }
		}

		/// <summary>
		/// Returns the managed object bound to the handle, typed as IMonthHeaderFooterBinder.
		/// </summary>
		public static new global::Com.Solvovia.Calendar.View.IMonthHeaderFooterBinder? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IMonthHeaderFooterBinder> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles that are not MonthHeaderFooterBinder instances, naming the actual class
		/// in the exception.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.solvovia.calendar.view.MonthHeaderFooterBinder"));
			return handle;
		}

		/// <summary>
		/// Releases and zeroes class_ref before the base disposes the handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Holds the object's class as a global reference for method lookups and deletes the
		/// temporary local reference.
		/// </summary>
		public IMonthHeaderFooterBinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the bind delegate once and reuses it afterward.
		/// </summary>
		static Delegate GetBind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_Handler ()
		{
			if (cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ == null)
				cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_);
			return cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
		}

		/// <summary>
		/// Forwards a bind call from Java to the managed IMonthHeaderFooterBinder, leaving the Java
		/// references owned by the caller.
		/// </summary>
		static void n_Bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_container, IntPtr native_data)
		{
			global::Com.Solvovia.Calendar.View.IMonthHeaderFooterBinder? __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IMonthHeaderFooterBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? container = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_container, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? data = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_data, JniHandleOwnership.DoNotTransfer);
			__this.Bind (container!, data!);
		}
#pragma warning restore 0169

		IntPtr id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
		/// <summary>
		/// Container goes first and data second, matching the Java signature; both local references
		/// are deleted after the call.
		/// </summary>
		public unsafe void Bind (global::Java.Lang.Object container, global::Java.Lang.Object data)
		{
			if (id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ == IntPtr.Zero)
				id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "bind", "(Lcom/solvovia/calendar/view/ViewContainer;Ljava/lang/Object;)V");
			IntPtr native_container = JNIEnv.ToLocalJniHandle (container);
			IntPtr native_data = JNIEnv.ToLocalJniHandle (data);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_container);
			__args [1] = new JValue (native_data);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_container);
			JNIEnv.DeleteLocalRef (native_data);
		}

		static Delegate? cb_create_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the create delegate once and reuses it afterward.
		/// </summary>
		static Delegate GetCreate_Landroid_view_View_Handler ()
		{
			if (cb_create_Landroid_view_View_ == null)
				cb_create_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Create_Landroid_view_View_);
			return cb_create_Landroid_view_View_;
		}

		/// <summary>
		/// Hands the managed Create result back to Java as a new local reference.
		/// </summary>
		static IntPtr n_Create_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Com.Solvovia.Calendar.View.IMonthHeaderFooterBinder? __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IMonthHeaderFooterBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Create (view!));
		}
#pragma warning restore 0169

		IntPtr id_create_Landroid_view_View_;
		/// <summary>
		/// Wraps the returned ViewContainer reference with TransferLocalRef so the wrapper owns it.
		/// </summary>
		public unsafe global::Java.Lang.Object Create (global::Android.Views.View view)
		{
			if (id_create_Landroid_view_View_ == IntPtr.Zero)
				id_create_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "create", "(Landroid/view/View;)Lcom/solvovia/calendar/view/ViewContainer;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (view);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_create_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef)!;
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekDayBinder']"
	[Register ("com/solvovia/calendar/view/WeekDayBinder", DoNotGenerateAcw=true)]
	internal class IWeekDayBinderInvoker : global::Java.Lang.Object,
		global::Com.Solvovia.Calendar.View.IWeekDayBinder
	{
		/// <summary>
		/// Checked by Validate against the WeekDayBinder type; resolved once when the type is
		/// initialized.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/solvovia/calendar/view/WeekDayBinder");

		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IWeekDayBinderInvoker); }
		}

		/// <summary>
		/// Returns the managed object bound to the handle, typed as IWeekDayBinder.
		/// </summary>
		public static new global::Com.Solvovia.Calendar.View.IWeekDayBinder? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IWeekDayBinder> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles that are not WeekDayBinder instances before they are wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.solvovia.calendar.view.WeekDayBinder"));
			return handle;
		}

		/// <summary>
		/// Releases and zeroes class_ref, then lets the base dispose the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Turns the local class reference into a global one used for the bind and create lookups.
		/// </summary>
		public IWeekDayBinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the bind delegate once and reuses it afterward.
		/// </summary>
		static Delegate GetBind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_Handler ()
		{
			if (cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ == null)
				cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_);
			return cb_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
		}

		/// <summary>
		/// Forwards a bind call from Java to the managed IWeekDayBinder; null handles arrive as
		/// null arguments.
		/// </summary>
		static void n_Bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_container, IntPtr native_data)
		{
			global::Com.Solvovia.Calendar.View.IWeekDayBinder? __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IWeekDayBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? container = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_container, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? data = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_data, JniHandleOwnership.DoNotTransfer);
			__this.Bind (container!, data!);
		}
#pragma warning restore 0169

		IntPtr id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_;
		/// <summary>
		/// Makes and deletes a local reference for each argument around the single Java call.
		/// </summary>
		public unsafe void Bind (global::Java.Lang.Object container, global::Java.Lang.Object data)
		{
			if (id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ == IntPtr.Zero)
				id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "bind", "(Lcom/solvovia/calendar/view/ViewContainer;Ljava/lang/Object;)V");
			IntPtr native_container = JNIEnv.ToLocalJniHandle (container);
			IntPtr native_data = JNIEnv.ToLocalJniHandle (data);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_container);
			__args [1] = new JValue (native_data);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_bind_Lcom_solvovia_calendar_view_ViewContainer_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_container);
			JNIEnv.DeleteLocalRef (native_data);
		}

		static Delegate? cb_create_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the create delegate once and reuses it afterward.
		/// </summary>
		static Delegate GetCreate_Landroid_view_View_Handler ()
		{
			if (cb_create_Landroid_view_View_ == null)
				cb_create_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Create_Landroid_view_View_);
			return cb_create_Landroid_view_View_;
		}

		/// <summary>
		/// Returns the managed Create result to Java as a new local reference, or a zero handle for
		/// null.
		/// </summary>
		static IntPtr n_Create_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Com.Solvovia.Calendar.View.IWeekDayBinder? __this = global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IWeekDayBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Create (view!));
		}
#pragma warning restore 0169

		IntPtr id_create_Landroid_view_View_;
		/// <summary>
		/// Looks up create on first use against class_ref and hands ownership of the returned
		/// reference to the new wrapper.
		/// </summary>
		public unsafe global::Java.Lang.Object Create (global::Android.Views.View view)
		{
			if (id_create_Landroid_view_View_ == IntPtr.Zero)
				id_create_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "create", "(Landroid/view/View;)Lcom/solvovia/calendar/view/ViewContainer;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (view);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_create_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef)!;
		}

	}
}
