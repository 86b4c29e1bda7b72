/*
 * Exposes a Java calendar view class, itself a RecyclerView subclass, to managed code. Every
 * constructor, property accessor and method forwards its arguments through JNI to the Java member
 * of the same name on the peer object behind Handle. Each member looks up its JNI method ID on
 * first use, stores it in a static field through class_ref, and reuses it on later calls. Object
 * results come back as local references handed to GetObject or GetString with TransferLocalRef,
 * and object arguments are held with GC.KeepAlive until the native call returns. A few members
 * also touch managed state: the four Find methods answer from visibleWeek when it is non-null,
 * Setup calls KeepRange after the Java setup, and ScrollToWeek(LocalDate) calls ShowWeekOf after
 * the Java scroll.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Solvovia.Calendar.View {
	[global::Android.Runtime.Register ("com/solvovia/calendar/view/WeekCalendarView", DoNotGenerateAcw=true)]
	public partial class WeekCalendarView : global::AndroidX.RecyclerView.Widget.RecyclerView {
		/// <summary>
		/// Holds the JNI class handle for the Java class; JNIEnv.FindClass fills it on the first
		/// read of class_ref and returns it afterwards. It is declared new to hide the same-named
		/// field of the RecyclerView wrapper, so lookups in this class resolve against this Java
		/// class and not the base one.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup in this class goes through this property, so the class handle is
		/// always resolved before any GetMethodID call. Reads after the first are cheap because
		/// FindClass takes the field by ref and fills it once.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Passing the field by ref lets FindClass both store the handle on first use and
				// return the stored handle on later calls.
				return JNIEnv.FindClass ("com/solvovia/calendar/view/WeekCalendarView", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the binding runtime this class's JNI handle and
		/// managed type, so base wrapper code can tell an instance of exactly this type from an
		/// instance of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WeekCalendarView); }
		}

		/// <summary>
		/// Wraps an existing Java object: javaReference is its JNI handle and transfer says whether
		/// this wrapper takes over that reference. The runtime takes this path when a Java instance
		/// reaches managed code without a managed peer, so no new Java object is created here.
		/// </summary>
		protected WeekCalendarView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the one-argument Java constructor, looked up once from class_ref and reused
		/// by every later construction of this exact type.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe WeekCalendarView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so Handle is non-zero here only if a Java peer
			// already exists, for example when Java code built the object and the runtime is now
			// creating its managed side. Going on would create a second Java object, so the
			// constructor returns.
			if (Handle != IntPtr.Zero)
				return;

			// Arguments go into a stack-allocated JValue array in Java parameter order. The array
			// only has to last for this call, because the JNI invocation reads it synchronously.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (context);
			// For a managed subclass, the Java object must be an instance of that subclass's own
			// Java class. Creation is therefore keyed by GetType() and the signature string, not
			// by this class's cached constructor ID, which belongs to the base Java class.
			if (GetType () != typeof (WeekCalendarView)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// Creation is split in two steps: StartCreateInstance returns a new local
				// reference that SetHandle takes over through TransferLocalRef, and
				// FinishCreateInstance then runs the Java constructor on that handle. This order
				// binds the peer to this wrapper before the Java constructor body runs.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Android.Runtime.IJavaObject) this).Handle, "(Landroid/content/Context;)V", __args);
				return;
			}

			// Exact-type path: the constructor ID is fetched from class_ref the first time and
			// cached in the static field. These checks and stores are not locked, but two threads
			// racing here look up the same constructor and store the same ID.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// The same two-step creation as above, but through the cached class handle and
			// constructor ID, with no per-call lookup by type or signature string.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Android.Runtime.IJavaObject) this).Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			// Keeps context reachable until after the JNI calls. The JValue holds only its raw
			// handle, and the garbage collector cannot see that use.
			GC.KeepAlive (context);
		}

		/// <summary>
		/// Method ID of the (Context, AttributeSet) Java constructor, the form Android's layout
		/// inflation calls for views declared in XML.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe WeekCalendarView (global::Android.Content.Context context, global::Android.Util.IAttributeSet? attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the one-argument constructor: an existing peer means the Java
			// object is already built.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (context);
			// attrs may be null; it is passed on as given, and the Java constructor decides how to
			// handle a missing attribute set.
			__args [1] = new JValue (attrs);
			// The subclass path again keys creation by the runtime type so that the Java object
			// matches the managed subclass.
			if (GetType () != typeof (WeekCalendarView)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Android.Runtime.IJavaObject) this).Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
				return;
			}

			// The cached ID is specific to this two-parameter signature, so it gets its own static
			// field apart from the one-argument constructor's ID.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Android.Runtime.IJavaObject) this).Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
			// Both object arguments stay reachable until the Java constructor has returned, since
			// only their handles were copied into __args.
			GC.KeepAlive (context);
			GC.KeepAlive (attrs);
		}

		/// <summary>
		/// Method ID of the three-parameter constructor, which adds the int defStyleAttr after
		/// context and attrs.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe WeekCalendarView (global::Android.Content.Context context, global::Android.Util.IAttributeSet? attrs, int defStyleAttr) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (context);
			__args [1] = new JValue (attrs);
			// defStyleAttr is copied into the JValue as a plain int, so unlike context and attrs
			// it needs no GC.KeepAlive afterwards.
			__args [2] = new JValue (defStyleAttr);
			// As in the other constructors, a managed subclass is created by runtime type and
			// signature so that its own Java class is instantiated.
			if (GetType () != typeof (WeekCalendarView)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Android.Runtime.IJavaObject) this).Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args);
				return;
			}

			// Lazily cached constructor ID for the exact-type path; the signature string must
			// match the Java constructor exactly or GetMethodID fails.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Android.Runtime.IJavaObject) this).Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args);
			// Only the two object arguments are kept alive; the int argument carries no reference
			// to protect.
			GC.KeepAlive (context);
			GC.KeepAlive (attrs);
		}

		/// <summary>
		/// Getter and setter IDs are cached in separate fields because getDayBinder and
		/// setDayBinder are distinct Java methods with different signatures.
		/// </summary>
		static IntPtr id_getDayBinder;
		static IntPtr id_setDayBinder_Lcom_solvovia_calendar_view_WeekDayBinder_;
		/// <summary>
		/// Reads and writes the day binder held by the Java object. Each access crosses JNI and
		/// nothing is stored on the managed side, so a read returns whatever the Java object holds
		/// at that moment.
		/// </summary>
		public unsafe global::Com.Solvovia.Calendar.View.IWeekDayBinder DayBinder {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getDayBinder' and count(parameter)=0]"
			[Register ("getDayBinder", "()Lcom/solvovia/calendar/view/WeekDayBinder;", "")]
			get {
				// The getter's method ID is looked up only when its static field is still zero, so
				// repeated reads make one JNI call each.
				if (id_getDayBinder == IntPtr.Zero)
					id_getDayBinder = JNIEnv.GetMethodID (class_ref, "getDayBinder", "()Lcom/solvovia/calendar/view/WeekDayBinder;");
				// CallObjectMethod returns a local reference. GetObject with TransferLocalRef maps
				// it to the managed interface type and takes over that reference, so no explicit
				// DeleteLocalRef follows. A null Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IWeekDayBinder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getDayBinder), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDayBinder", "(Lcom/solvovia/calendar/view/WeekDayBinder;)V", "")]
			set {
				// The setter looks up its own ID on first assignment, independently of whether the
				// getter has been used.
				if (id_setDayBinder_Lcom_solvovia_calendar_view_WeekDayBinder_ == IntPtr.Zero)
					id_setDayBinder_Lcom_solvovia_calendar_view_WeekDayBinder_ = JNIEnv.GetMethodID (class_ref, "setDayBinder", "(Lcom/solvovia/calendar/view/WeekDayBinder;)V");
				// A one-element argument array carries the binder's Java handle to setDayBinder.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setDayBinder_Lcom_solvovia_calendar_view_WeekDayBinder_, __args);
				// value is kept alive until setDayBinder returns, because only its handle was
				// copied into __args.
				GC.KeepAlive (value);
			}
		}

		static IntPtr id_getDaySize;
		static IntPtr id_setDaySize_Lcom_solvovia_calendar_view_DaySize_;
		/// <summary>
		/// DaySize makes the same round trip as DayBinder, passing a DaySize object reference in
		/// each direction.
		/// </summary>
		public unsafe global::Com.Solvovia.Calendar.View.DaySize DaySize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getDaySize' and count(parameter)=0]"
			[Register ("getDaySize", "()Lcom/solvovia/calendar/view/DaySize;", "")]
			get {
				if (id_getDaySize == IntPtr.Zero)
					id_getDaySize = JNIEnv.GetMethodID (class_ref, "getDaySize", "()Lcom/solvovia/calendar/view/DaySize;");
				// The returned local reference is wrapped as a DaySize and released by GetObject
				// through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.DaySize> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getDaySize), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDaySize", "(Lcom/solvovia/calendar/view/DaySize;)V", "")]
			set {
				if (id_setDaySize_Lcom_solvovia_calendar_view_DaySize_ == IntPtr.Zero)
					id_setDaySize_Lcom_solvovia_calendar_view_DaySize_ = JNIEnv.GetMethodID (class_ref, "setDaySize", "(Lcom/solvovia/calendar/view/DaySize;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setDaySize_Lcom_solvovia_calendar_view_DaySize_, __args);
				// Keeps the DaySize wrapper reachable across the native call that uses its handle.
				GC.KeepAlive (value);
			}
		}

		static IntPtr id_getDayViewResource;
		static IntPtr id_setDayViewResource_I;
		/// <summary>
		/// The resource ID is a plain int: it is read with CallIntMethod and written as a
		/// one-element int argument, with no conversion or reference ownership involved.
		/// </summary>
		public unsafe int DayViewResource {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getDayViewResource' and count(parameter)=0]"
			[Register ("getDayViewResource", "()I", "")]
			get {
				if (id_getDayViewResource == IntPtr.Zero)
					id_getDayViewResource = JNIEnv.GetMethodID (class_ref, "getDayViewResource", "()I");
				// CallIntMethod returns the Java int directly, with no wrapping step as in the
				// object-typed properties.
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getDayViewResource);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='setDayViewResource' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setDayViewResource", "(I)V", "")]
			set {
				if (id_setDayViewResource_I == IntPtr.Zero)
					id_setDayViewResource_I = JNIEnv.GetMethodID (class_ref, "setDayViewResource", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// No GC.KeepAlive follows, since the argument is a value and not a managed object.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setDayViewResource_I, __args);
			}
		}

		static IntPtr id_getScrollPaged;
		static IntPtr id_setScrollPaged_Z;
		/// <summary>
		/// The flag crosses JNI as a Java boolean through CallBooleanMethod when read and as a bool
		/// JValue when written.
		/// </summary>
		public unsafe bool ScrollPaged {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getScrollPaged' and count(parameter)=0]"
			[Register ("getScrollPaged", "()Z", "")]
			get {
				if (id_getScrollPaged == IntPtr.Zero)
					id_getScrollPaged = JNIEnv.GetMethodID (class_ref, "getScrollPaged", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_getScrollPaged);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='setScrollPaged' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setScrollPaged", "(Z)V", "")]
			set {
				if (id_setScrollPaged_Z == IntPtr.Zero)
					id_setScrollPaged_Z = JNIEnv.GetMethodID (class_ref, "setScrollPaged", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// The flag is passed by value, so the call needs no reference cleanup and no
				// KeepAlive.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setScrollPaged_Z, __args);
			}
		}

		static IntPtr id_getWeekFooterBinder;
		static IntPtr id_setWeekFooterBinder_Lcom_solvovia_calendar_view_WeekHeaderFooterBinder_;
		/// <summary>
		/// WeekFooterBinder and WeekHeaderBinder share the IWeekHeaderFooterBinder type but map to
		/// separate Java getters and setters, each with its own cached IDs, so setting one never
		/// changes the other.
		/// </summary>
		public unsafe global::Com.Solvovia.Calendar.View.IWeekHeaderFooterBinder WeekFooterBinder {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getWeekFooterBinder' and count(parameter)=0]"
			[Register ("getWeekFooterBinder", "()Lcom/solvovia/calendar/view/WeekHeaderFooterBinder;", "")]
			get {
				if (id_getWeekFooterBinder == IntPtr.Zero)
					id_getWeekFooterBinder = JNIEnv.GetMethodID (class_ref, "getWeekFooterBinder", "()Lcom/solvovia/calendar/view/WeekHeaderFooterBinder;");
				// The footer binder is wrapped from the returned local reference, which
				// TransferLocalRef hands over to GetObject.
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IWeekHeaderFooterBinder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getWeekFooterBinder), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setWeekFooterBinder", "(Lcom/solvovia/calendar/view/WeekHeaderFooterBinder;)V", "")]
			set {
				if (id_setWeekFooterBinder_Lcom_solvovia_calendar_view_WeekHeaderFooterBinder_ == IntPtr.Zero)
					id_setWeekFooterBinder_Lcom_solvovia_calendar_view_WeekHeaderFooterBinder_ = JNIEnv.GetMethodID (class_ref, "setWeekFooterBinder", "(Lcom/solvovia/calendar/view/WeekHeaderFooterBinder;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setWeekFooterBinder_Lcom_solvovia_calendar_view_WeekHeaderFooterBinder_, __args);
				// The footer binder stays reachable until setWeekFooterBinder returns.
				GC.KeepAlive (value);
			}
		}

		static IntPtr id_getWeekFooterResource;
		static IntPtr id_setWeekFooterResource_I;
		/// <summary>
		/// Footer layout resource ID, stored and read only on the Java side as an int.
		/// </summary>
		public unsafe int WeekFooterResource {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getWeekFooterResource' and count(parameter)=0]"
			[Register ("getWeekFooterResource", "()I", "")]
			get {
				if (id_getWeekFooterResource == IntPtr.Zero)
					id_getWeekFooterResource = JNIEnv.GetMethodID (class_ref, "getWeekFooterResource", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getWeekFooterResource);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='setWeekFooterResource' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setWeekFooterResource", "(I)V", "")]
			set {
				if (id_setWeekFooterResource_I == IntPtr.Zero)
					id_setWeekFooterResource_I = JNIEnv.GetMethodID (class_ref, "setWeekFooterResource", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setWeekFooterResource_I, __args);
			}
		}

		static IntPtr id_getWeekHeaderBinder;
		static IntPtr id_setWeekHeaderBinder_Lcom_solvovia_calendar_view_WeekHeaderFooterBinder_;
		/// <summary>
		/// Header counterpart of WeekFooterBinder, with the same reference handling in both
		/// directions.
		/// </summary>
		public unsafe global::Com.Solvovia.Calendar.View.IWeekHeaderFooterBinder WeekHeaderBinder {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getWeekHeaderBinder' and count(parameter)=0]"
			[Register ("getWeekHeaderBinder", "()Lcom/solvovia/calendar/view/WeekHeaderFooterBinder;", "")]
			get {
				if (id_getWeekHeaderBinder == IntPtr.Zero)
					id_getWeekHeaderBinder = JNIEnv.GetMethodID (class_ref, "getWeekHeaderBinder", "()Lcom/solvovia/calendar/view/WeekHeaderFooterBinder;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.IWeekHeaderFooterBinder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getWeekHeaderBinder), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setWeekHeaderBinder", "(Lcom/solvovia/calendar/view/WeekHeaderFooterBinder;)V", "")]
			set {
				if (id_setWeekHeaderBinder_Lcom_solvovia_calendar_view_WeekHeaderFooterBinder_ == IntPtr.Zero)
					id_setWeekHeaderBinder_Lcom_solvovia_calendar_view_WeekHeaderFooterBinder_ = JNIEnv.GetMethodID (class_ref, "setWeekHeaderBinder", "(Lcom/solvovia/calendar/view/WeekHeaderFooterBinder;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setWeekHeaderBinder_Lcom_solvovia_calendar_view_WeekHeaderFooterBinder_, __args);
				// Keeps the header binder reachable through the Java setter call.
				GC.KeepAlive (value);
			}
		}

		static IntPtr id_getWeekHeaderResource;
		static IntPtr id_setWeekHeaderResource_I;
		/// <summary>
		/// Header layout resource ID, passed as an int exactly like WeekFooterResource.
		/// </summary>
		public unsafe int WeekHeaderResource {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getWeekHeaderResource' and count(parameter)=0]"
			[Register ("getWeekHeaderResource", "()I", "")]
			get {
				if (id_getWeekHeaderResource == IntPtr.Zero)
					id_getWeekHeaderResource = JNIEnv.GetMethodID (class_ref, "getWeekHeaderResource", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getWeekHeaderResource);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='setWeekHeaderResource' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setWeekHeaderResource", "(I)V", "")]
			set {
				if (id_setWeekHeaderResource_I == IntPtr.Zero)
					id_setWeekHeaderResource_I = JNIEnv.GetMethodID (class_ref, "setWeekHeaderResource", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setWeekHeaderResource_I, __args);
			}
		}

		static IntPtr id_getWeekMargins;
		static IntPtr id_setWeekMargins_Lcom_solvovia_calendar_view_MarginValues_;
		/// <summary>
		/// Margins travel as a MarginValues object reference in both directions; the getter returns
		/// a wrapper around the Java object's current value.
		/// </summary>
		public unsafe global::Com.Solvovia.Calendar.View.MarginValues WeekMargins {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getWeekMargins' and count(parameter)=0]"
			[Register ("getWeekMargins", "()Lcom/solvovia/calendar/view/MarginValues;", "")]
			get {
				if (id_getWeekMargins == IntPtr.Zero)
					id_getWeekMargins = JNIEnv.GetMethodID (class_ref, "getWeekMargins", "()Lcom/solvovia/calendar/view/MarginValues;");
				return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.View.MarginValues> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getWeekMargins), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setWeekMargins", "(Lcom/solvovia/calendar/view/MarginValues;)V", "")]
			set {
				if (id_setWeekMargins_Lcom_solvovia_calendar_view_MarginValues_ == IntPtr.Zero)
					id_setWeekMargins_Lcom_solvovia_calendar_view_MarginValues_ = JNIEnv.GetMethodID (class_ref, "setWeekMargins", "(Lcom/solvovia/calendar/view/MarginValues;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setWeekMargins_Lcom_solvovia_calendar_view_MarginValues_, __args);
				// The MarginValues wrapper is kept alive until the Java setter has read its
				// handle.
				GC.KeepAlive (value);
			}
		}

		static IntPtr id_getWeekScrollListener;
		static IntPtr id_setWeekScrollListener_Lkotlin_jvm_functions_Function1_;
		/// <summary>
		/// The listener is a Kotlin Function1 object. Setting it passes its Java handle to
		/// setWeekScrollListener, so the assigned value must be a Java-backed IFunction1.
		/// </summary>
		public unsafe global::Kotlin.Jvm.Functions.IFunction1 WeekScrollListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getWeekScrollListener' and count(parameter)=0]"
			[Register ("getWeekScrollListener", "()Lkotlin/jvm/functions/Function1;", "")]
			get {
				if (id_getWeekScrollListener == IntPtr.Zero)
					id_getWeekScrollListener = JNIEnv.GetMethodID (class_ref, "getWeekScrollListener", "()Lkotlin/jvm/functions/Function1;");
				// The stored listener is read back from Java and wrapped as IFunction1 through
				// GetObject.
				return global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getWeekScrollListener), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setWeekScrollListener", "(Lkotlin/jvm/functions/Function1;)V", "")]
			set {
				if (id_setWeekScrollListener_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
					id_setWeekScrollListener_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "setWeekScrollListener", "(Lkotlin/jvm/functions/Function1;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setWeekScrollListener_Lkotlin_jvm_functions_Function1_, __args);
				// Keeps the listener wrapper reachable until the Java setter returns.
				GC.KeepAlive (value);
			}
		}

		static IntPtr id_getWeekViewClass;
		static IntPtr id_setWeekViewClass_Ljava_lang_String_;
		/// <summary>
		/// A string property: unlike the object properties, each direction converts between a
		/// managed string and a java.lang.String.
		/// </summary>
		public unsafe string WeekViewClass {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='getWeekViewClass' and count(parameter)=0]"
			[Register ("getWeekViewClass", "()Ljava/lang/String;", "")]
			get {
				if (id_getWeekViewClass == IntPtr.Zero)
					id_getWeekViewClass = JNIEnv.GetMethodID (class_ref, "getWeekViewClass", "()Ljava/lang/String;");
				// GetString turns the returned java.lang.String local reference into a managed
				// string and, with TransferLocalRef, releases that reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getWeekViewClass), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='setWeekViewClass' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setWeekViewClass", "(Ljava/lang/String;)V", "")]
			set {
				if (id_setWeekViewClass_Ljava_lang_String_ == IntPtr.Zero)
					id_setWeekViewClass_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setWeekViewClass", "(Ljava/lang/String;)V");
				// A managed string has no Java handle, so a new Java string is created first as a
				// local reference that this setter owns.
				IntPtr native_value = JNIEnv.NewString (value);
				// The argument array is set up inside the try, so the local string reference is
				// released in finally even if the call fails.
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setWeekViewClass_Ljava_lang_String_, __args);
				} finally {
					// Deleting the reference in finally, whether or not the Java call throws,
					// keeps repeated assignments from piling up local references in the current
					// JNI frame.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// FindFirstVisibleDay and the other three Find methods share one pattern: a non-null
		/// visibleWeek answers at once, and otherwise the Java method is asked.
		/// </summary>
		static IntPtr id_findFirstVisibleDay;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='findFirstVisibleDay' and count(parameter)=0]"
		[Register ("findFirstVisibleDay", "()Lcom/solvovia/calendar/core/WeekDay;", "")]
		public unsafe global::Com.Solvovia.Calendar.Core.WeekDay? FindFirstVisibleDay ()
		{
			// When visibleWeek is set, its first Days entry is returned without any JNI call; this
			// expects Days to hold at least one entry.
			if (visibleWeek != null)
				return visibleWeek.Days [0];
			// Fallback path: the Java result may be null, which the nullable return type allows
			// and GetObject passes through.
			if (id_findFirstVisibleDay == IntPtr.Zero)
				id_findFirstVisibleDay = JNIEnv.GetMethodID (class_ref, "findFirstVisibleDay", "()Lcom/solvovia/calendar/core/WeekDay;");
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.WeekDay> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_findFirstVisibleDay), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Method ID for the Java findFirstVisibleWeek, used only when visibleWeek is null.
		/// </summary>
		static IntPtr id_findFirstVisibleWeek;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='findFirstVisibleWeek' and count(parameter)=0]"
		[Register ("findFirstVisibleWeek", "()Lcom/solvovia/calendar/core/Week;", "")]
		public unsafe global::Com.Solvovia.Calendar.Core.Week? FindFirstVisibleWeek ()
		{
			// A non-null visibleWeek is returned as the first visible week. FindLastVisibleWeek
			// returns the same object, so in that state the first and last visible weeks are the
			// same instance.
			if (visibleWeek != null)
				return visibleWeek;
			if (id_findFirstVisibleWeek == IntPtr.Zero)
				id_findFirstVisibleWeek = JNIEnv.GetMethodID (class_ref, "findFirstVisibleWeek", "()Lcom/solvovia/calendar/core/Week;");
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.Week> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_findFirstVisibleWeek), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Method ID for the Java findLastVisibleDay, used only when visibleWeek is null.
		/// </summary>
		static IntPtr id_findLastVisibleDay;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='findLastVisibleDay' and count(parameter)=0]"
		[Register ("findLastVisibleDay", "()Lcom/solvovia/calendar/core/WeekDay;", "")]
		public unsafe global::Com.Solvovia.Calendar.Core.WeekDay? FindLastVisibleDay ()
		{
			// The last entry is at Days.Count - 1; with seven days, for example, index 6 is
			// returned. Like FindFirstVisibleDay, this expects Days to be non-empty.
			if (visibleWeek != null)
				return visibleWeek.Days [visibleWeek.Days.Count - 1];
			if (id_findLastVisibleDay == IntPtr.Zero)
				id_findLastVisibleDay = JNIEnv.GetMethodID (class_ref, "findLastVisibleDay", "()Lcom/solvovia/calendar/core/WeekDay;");
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.WeekDay> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_findLastVisibleDay), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Method ID for the Java findLastVisibleWeek, used only when visibleWeek is null.
		/// </summary>
		static IntPtr id_findLastVisibleWeek;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='findLastVisibleWeek' and count(parameter)=0]"
		[Register ("findLastVisibleWeek", "()Lcom/solvovia/calendar/core/Week;", "")]
		public unsafe global::Com.Solvovia.Calendar.Core.Week? FindLastVisibleWeek ()
		{
			// Same short-circuit as FindFirstVisibleWeek, so both methods return the identical
			// visibleWeek instance while it is set.
			if (visibleWeek != null)
				return visibleWeek;
			if (id_findLastVisibleWeek == IntPtr.Zero)
				id_findLastVisibleWeek = JNIEnv.GetMethodID (class_ref, "findLastVisibleWeek", "()Lcom/solvovia/calendar/core/Week;");
			return global::Java.Lang.Object.GetObject<global::Com.Solvovia.Calendar.Core.Week> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_findLastVisibleWeek), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// notifyCalendarChanged takes no parameters, so its ID is looked up with an empty argument
		/// list in the signature.
		/// </summary>
		static IntPtr id_notifyCalendarChanged;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='notifyCalendarChanged' and count(parameter)=0]"
		[Register ("notifyCalendarChanged", "()V", "")]
		public unsafe void NotifyCalendarChanged ()
		{
			if (id_notifyCalendarChanged == IntPtr.Zero)
				id_notifyCalendarChanged = JNIEnv.GetMethodID (class_ref, "notifyCalendarChanged", "()V");
			// With no arguments there is no JValue array and nothing to keep alive; the call goes
			// straight through on Handle.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_notifyCalendarChanged);
		}

		/// <summary>
		/// NotifyDateChanged, NotifyDayChanged and the two NotifyWeekChanged overloads each forward
		/// one object to Java. None of them updates managed state here.
		/// </summary>
		static IntPtr id_notifyDateChanged_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='notifyDateChanged' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("notifyDateChanged", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void NotifyDateChanged (global::Org.Threeten.BP.LocalDate date)
		{
			if (id_notifyDateChanged_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_notifyDateChanged_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "notifyDateChanged", "(Lorg/threeten/bp/LocalDate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (date);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_notifyDateChanged_Lorg_threeten_bp_LocalDate_, __args);
			// The LocalDate wrapper stays reachable until notifyDateChanged has used its handle.
			GC.KeepAlive (date);
		}

		/// <summary>
		/// Method ID for the WeekDay form of notifyDayChanged, looked up from its full signature on
		/// first use.
		/// </summary>
		static IntPtr id_notifyDayChanged_Lcom_solvovia_calendar_core_WeekDay_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='notifyDayChanged' and count(parameter)=1 and parameter[1][@type='com.solvovia.calendar.core.WeekDay']]"
		[Register ("notifyDayChanged", "(Lcom/solvovia/calendar/core/WeekDay;)V", "")]
		public unsafe void NotifyDayChanged (global::Com.Solvovia.Calendar.Core.WeekDay day)
		{
			if (id_notifyDayChanged_Lcom_solvovia_calendar_core_WeekDay_ == IntPtr.Zero)
				id_notifyDayChanged_Lcom_solvovia_calendar_core_WeekDay_ = JNIEnv.GetMethodID (class_ref, "notifyDayChanged", "(Lcom/solvovia/calendar/core/WeekDay;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (day);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_notifyDayChanged_Lcom_solvovia_calendar_core_WeekDay_, __args);
			// Keeps the WeekDay wrapper alive across the native call.
			GC.KeepAlive (day);
		}

		/// <summary>
		/// Java has two notifyWeekChanged overloads, one taking WeekDay and one taking LocalDate.
		/// Each needs its own ID field, because a JNI method ID is tied to the full signature and
		/// not just the name.
		/// </summary>
		static IntPtr id_notifyWeekChanged_Lcom_solvovia_calendar_core_WeekDay_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='notifyWeekChanged' and count(parameter)=1 and parameter[1][@type='com.solvovia.calendar.core.WeekDay']]"
		[Register ("notifyWeekChanged", "(Lcom/solvovia/calendar/core/WeekDay;)V", "")]
		public unsafe void NotifyWeekChanged (global::Com.Solvovia.Calendar.Core.WeekDay day)
		{
			if (id_notifyWeekChanged_Lcom_solvovia_calendar_core_WeekDay_ == IntPtr.Zero)
				id_notifyWeekChanged_Lcom_solvovia_calendar_core_WeekDay_ = JNIEnv.GetMethodID (class_ref, "notifyWeekChanged", "(Lcom/solvovia/calendar/core/WeekDay;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (day);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_notifyWeekChanged_Lcom_solvovia_calendar_core_WeekDay_, __args);
			GC.KeepAlive (day);
		}

		/// <summary>
		/// LocalDate overload of notifyWeekChanged, with a separately cached ID.
		/// </summary>
		static IntPtr id_notifyWeekChanged_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='notifyWeekChanged' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("notifyWeekChanged", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void NotifyWeekChanged (global::Org.Threeten.BP.LocalDate date)
		{
			if (id_notifyWeekChanged_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_notifyWeekChanged_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "notifyWeekChanged", "(Lorg/threeten/bp/LocalDate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (date);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_notifyWeekChanged_Lorg_threeten_bp_LocalDate_, __args);
			GC.KeepAlive (date);
		}

		/// <summary>
		/// ScrollToDate, ScrollToDay and the WeekDay ScrollToWeek only forward their argument to
		/// the Java scroll method and keep it alive.
		/// </summary>
		static IntPtr id_scrollToDate_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='scrollToDate' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("scrollToDate", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void ScrollToDate (global::Org.Threeten.BP.LocalDate date)
		{
			if (id_scrollToDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_scrollToDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "scrollToDate", "(Lorg/threeten/bp/LocalDate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (date);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_scrollToDate_Lorg_threeten_bp_LocalDate_, __args);
			GC.KeepAlive (date);
		}

		/// <summary>
		/// Method ID for scrollToDay, taking a WeekDay.
		/// </summary>
		static IntPtr id_scrollToDay_Lcom_solvovia_calendar_core_WeekDay_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='scrollToDay' and count(parameter)=1 and parameter[1][@type='com.solvovia.calendar.core.WeekDay']]"
		[Register ("scrollToDay", "(Lcom/solvovia/calendar/core/WeekDay;)V", "")]
		public unsafe void ScrollToDay (global::Com.Solvovia.Calendar.Core.WeekDay day)
		{
			if (id_scrollToDay_Lcom_solvovia_calendar_core_WeekDay_ == IntPtr.Zero)
				id_scrollToDay_Lcom_solvovia_calendar_core_WeekDay_ = JNIEnv.GetMethodID (class_ref, "scrollToDay", "(Lcom/solvovia/calendar/core/WeekDay;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (day);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_scrollToDay_Lcom_solvovia_calendar_core_WeekDay_, __args);
			GC.KeepAlive (day);
		}

		/// <summary>
		/// WeekDay overload of scrollToWeek; unlike the LocalDate overload below, it makes no
		/// managed call after the Java one.
		/// </summary>
		static IntPtr id_scrollToWeek_Lcom_solvovia_calendar_core_WeekDay_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='scrollToWeek' and count(parameter)=1 and parameter[1][@type='com.solvovia.calendar.core.WeekDay']]"
		[Register ("scrollToWeek", "(Lcom/solvovia/calendar/core/WeekDay;)V", "")]
		public unsafe void ScrollToWeek (global::Com.Solvovia.Calendar.Core.WeekDay day)
		{
			if (id_scrollToWeek_Lcom_solvovia_calendar_core_WeekDay_ == IntPtr.Zero)
				id_scrollToWeek_Lcom_solvovia_calendar_core_WeekDay_ = JNIEnv.GetMethodID (class_ref, "scrollToWeek", "(Lcom/solvovia/calendar/core/WeekDay;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (day);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_scrollToWeek_Lcom_solvovia_calendar_core_WeekDay_, __args);
			GC.KeepAlive (day);
		}

		/// <summary>
		/// Only this ScrollToWeek overload follows the Java call with ShowWeekOf(date, true); the
		/// WeekDay overload and all smooth-scroll methods forward to Java alone.
		/// </summary>
		static IntPtr id_scrollToWeek_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='scrollToWeek' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("scrollToWeek", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void ScrollToWeek (global::Org.Threeten.BP.LocalDate date)
		{
			if (id_scrollToWeek_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_scrollToWeek_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "scrollToWeek", "(Lorg/threeten/bp/LocalDate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (date);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_scrollToWeek_Lorg_threeten_bp_LocalDate_, __args);
			// ShowWeekOf runs after the Java scrollToWeek has returned, so it sees the view after
			// the scroll. It is skipped if the Java call throws.
			ShowWeekOf (date, true);
			// date stays reachable through both the Java call and ShowWeekOf, since KeepAlive
			// comes after them.
			GC.KeepAlive (date);
		}

		/// <summary>
		/// Setup forwards the date range and first day of week to Java, then passes the same values
		/// to KeepRange.
		/// </summary>
		static IntPtr id_setup_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='setup' and count(parameter)=3 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='org.threeten.bp.LocalDate'] and parameter[3][@type='org.threeten.bp.DayOfWeek']]"
		[Register ("setup", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/DayOfWeek;)V", "")]
		public unsafe void Setup (global::Org.Threeten.BP.LocalDate startDate, global::Org.Threeten.BP.LocalDate endDate, global::Org.Threeten.BP.DayOfWeek firstDayOfWeek)
		{
			if (id_setup_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_ == IntPtr.Zero)
				id_setup_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_ = JNIEnv.GetMethodID (class_ref, "setup", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/DayOfWeek;)V");
			// Argument order must match the Java signature: start date, end date, then first day
			// of week.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (startDate);
			__args [1] = new JValue (endDate);
			__args [2] = new JValue (firstDayOfWeek);
			// The Java setup runs first; KeepRange is reached only after it returns normally.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setup_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_, __args);
			// KeepRange receives the same three values after the Java setup returns; if setup
			// throws, KeepRange is skipped.
			KeepRange (startDate, endDate, firstDayOfWeek);
			// All three arguments are object wrappers, so each is kept alive until after both the
			// Java call and KeepRange.
			GC.KeepAlive (startDate);
			GC.KeepAlive (endDate);
			GC.KeepAlive (firstDayOfWeek);
		}

		/// <summary>
		/// The smooth-scroll methods mirror the scroll methods, with the same argument types, but
		/// call the smoothScroll Java methods and update no managed state.
		/// </summary>
		static IntPtr id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='smoothScrollToDate' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("smoothScrollToDate", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void SmoothScrollToDate (global::Org.Threeten.BP.LocalDate date)
		{
			if (id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "smoothScrollToDate", "(Lorg/threeten/bp/LocalDate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (date);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_, __args);
			GC.KeepAlive (date);
		}

		/// <summary>
		/// Method ID for smoothScrollToDay, taking a WeekDay.
		/// </summary>
		static IntPtr id_smoothScrollToDay_Lcom_solvovia_calendar_core_WeekDay_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='smoothScrollToDay' and count(parameter)=1 and parameter[1][@type='com.solvovia.calendar.core.WeekDay']]"
		[Register ("smoothScrollToDay", "(Lcom/solvovia/calendar/core/WeekDay;)V", "")]
		public unsafe void SmoothScrollToDay (global::Com.Solvovia.Calendar.Core.WeekDay day)
		{
			if (id_smoothScrollToDay_Lcom_solvovia_calendar_core_WeekDay_ == IntPtr.Zero)
				id_smoothScrollToDay_Lcom_solvovia_calendar_core_WeekDay_ = JNIEnv.GetMethodID (class_ref, "smoothScrollToDay", "(Lcom/solvovia/calendar/core/WeekDay;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (day);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_smoothScrollToDay_Lcom_solvovia_calendar_core_WeekDay_, __args);
			GC.KeepAlive (day);
		}

		/// <summary>
		/// WeekDay overload of smoothScrollToWeek, with its own cached ID.
		/// </summary>
		static IntPtr id_smoothScrollToWeek_Lcom_solvovia_calendar_core_WeekDay_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='smoothScrollToWeek' and count(parameter)=1 and parameter[1][@type='com.solvovia.calendar.core.WeekDay']]"
		[Register ("smoothScrollToWeek", "(Lcom/solvovia/calendar/core/WeekDay;)V", "")]
		public unsafe void SmoothScrollToWeek (global::Com.Solvovia.Calendar.Core.WeekDay day)
		{
			if (id_smoothScrollToWeek_Lcom_solvovia_calendar_core_WeekDay_ == IntPtr.Zero)
				id_smoothScrollToWeek_Lcom_solvovia_calendar_core_WeekDay_ = JNIEnv.GetMethodID (class_ref, "smoothScrollToWeek", "(Lcom/solvovia/calendar/core/WeekDay;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (day);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_smoothScrollToWeek_Lcom_solvovia_calendar_core_WeekDay_, __args);
			GC.KeepAlive (day);
		}

		/// <summary>
		/// LocalDate overload of smoothScrollToWeek. Unlike ScrollToWeek(LocalDate), it does not
		/// call ShowWeekOf afterwards.
		/// </summary>
		static IntPtr id_smoothScrollToWeek_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='smoothScrollToWeek' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("smoothScrollToWeek", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void SmoothScrollToWeek (global::Org.Threeten.BP.LocalDate date)
		{
			if (id_smoothScrollToWeek_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_smoothScrollToWeek_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "smoothScrollToWeek", "(Lorg/threeten/bp/LocalDate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (date);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_smoothScrollToWeek_Lorg_threeten_bp_LocalDate_, __args);
			GC.KeepAlive (date);
		}

		/// <summary>
		/// Three updateWeekData overloads take zero to three arguments; each signature has its own
		/// cached method ID.
		/// </summary>
		static IntPtr id_updateWeekData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='updateWeekData' and count(parameter)=0]"
		[Register ("updateWeekData", "()V", "")]
		public unsafe void UpdateWeekData ()
		{
			if (id_updateWeekData == IntPtr.Zero)
				id_updateWeekData = JNIEnv.GetMethodID (class_ref, "updateWeekData", "()V");
			// With no arguments, the call needs no argument array and no KeepAlive.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateWeekData);
		}

		/// <summary>
		/// One-argument form: only a start date is passed to Java.
		/// </summary>
		static IntPtr id_updateWeekData_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='updateWeekData' and count(parameter)=1 and parameter[1][@type='org.threeten.bp.LocalDate']]"
		[Register ("updateWeekData", "(Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void UpdateWeekData (global::Org.Threeten.BP.LocalDate startDate)
		{
			if (id_updateWeekData_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_updateWeekData_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "updateWeekData", "(Lorg/threeten/bp/LocalDate;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (startDate);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateWeekData_Lorg_threeten_bp_LocalDate_, __args);
			GC.KeepAlive (startDate);
		}

		/// <summary>
		/// Two-argument form: start and end dates are passed in that order.
		/// </summary>
		static IntPtr id_updateWeekData_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='updateWeekData' and count(parameter)=2 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='org.threeten.bp.LocalDate']]"
		[Register ("updateWeekData", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)V", "")]
		public unsafe void UpdateWeekData (global::Org.Threeten.BP.LocalDate startDate, global::Org.Threeten.BP.LocalDate endDate)
		{
			if (id_updateWeekData_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
				id_updateWeekData_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "updateWeekData", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (startDate);
			__args [1] = new JValue (endDate);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateWeekData_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_, __args);
			GC.KeepAlive (startDate);
			GC.KeepAlive (endDate);
		}

		/// <summary>
		/// Three-argument form with the same parameter types as Setup.
		/// </summary>
		static IntPtr id_updateWeekData_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendar.view']/class[@name='WeekCalendarView']/method[@name='updateWeekData' and count(parameter)=3 and parameter[1][@type='org.threeten.bp.LocalDate'] and parameter[2][@type='org.threeten.bp.LocalDate'] and parameter[3][@type='org.threeten.bp.DayOfWeek']]"
		[Register ("updateWeekData", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/DayOfWeek;)V", "")]
		public unsafe void UpdateWeekData (global::Org.Threeten.BP.LocalDate startDate, global::Org.Threeten.BP.LocalDate endDate, global::Org.Threeten.BP.DayOfWeek firstDayOfWeek)
		{
			if (id_updateWeekData_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_ == IntPtr.Zero)
				id_updateWeekData_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_ = JNIEnv.GetMethodID (class_ref, "updateWeekData", "(Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/LocalDate;Lorg/threeten/bp/DayOfWeek;)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (startDate);
			__args [1] = new JValue (endDate);
			__args [2] = new JValue (firstDayOfWeek);
			// Unlike Setup, which takes the same three argument types, this call is not followed
			// by KeepRange.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_updateWeekData_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_LocalDate_Lorg_threeten_bp_DayOfWeek_, __args);
			GC.KeepAlive (startDate);
			GC.KeepAlive (endDate);
			GC.KeepAlive (firstDayOfWeek);
		}
	}
}
#pragma warning restore 1591
