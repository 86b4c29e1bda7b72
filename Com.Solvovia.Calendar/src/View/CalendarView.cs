/*
 * Exposes a Java calendar view, itself a RecyclerView subclass, to C# by forwarding each public
 * constructor, property accessor and method to its Java counterpart through JNI. Every forwarding
 * member follows one path: resolve the Java class through class_ref, look up the member's method
 * ID once and cache it in a static field, pack the arguments into a JValue array, call on Handle,
 * and wrap any returned reference as a managed object. The cached class handle and method IDs are
 * static, so all instances share them, and they are filled lazily on first use. Managed argument
 * objects are held reachable with GC.KeepAlive until the Java call has returned. No calendar logic
 * runs on the managed side; setup, scrolling and refresh requests are passed through unchanged.
 */
using Android.Runtime;
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Com.Solvovia.Calendar.Core;
using Kotlin.Jvm.Functions;
using Org.Threeten.BP;
using System;

namespace Com.Solvovia.Calendar.View
{
    /// <summary>
    /// Ties this managed type to the existing Java class by its JNI name; DoNotGenerateAcw = true
    /// stops the Android build from emitting a Java callable wrapper for it, because the Java class
    /// already exists and this type only wraps it.
    /// </summary>
    [Register("com/solvovia/calendar/view/CalendarView", DoNotGenerateAcw = true)]
    public class CalendarView : RecyclerView
    {
        /// <summary>
        /// Cache slot for the Java class reference, written by JNIEnv.FindClass through class_ref
        /// on first access and reused afterward; it is internal so other code in the same assembly
        /// can share the lookup.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Each id_ field holds one JNI method ID, IntPtr.Zero until the member that needs it first
        /// runs; the suffix spells the parameter signature because JNI identifies a method by name
        /// plus signature, so overloads such as notifyDateChanged or updateMonthData each need
        /// their own slot.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_;
        static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
        static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
        static IntPtr id_getDayBinder;
        static IntPtr id_setDayBinder_Lcom_solvovia_calendar_view_MonthDayBinder_;
        static IntPtr id_getDaySize;
        static IntPtr id_setDaySize_Lcom_solvovia_calendar_view_DaySize_;
        static IntPtr id_getDayViewResource;
        static IntPtr id_setDayViewResource_I;
        static IntPtr id_getMonthFooterBinder;
        static IntPtr id_setMonthFooterBinder_Lcom_solvovia_calendar_view_MonthHeaderFooterBinder_;
        static IntPtr id_getMonthFooterResource;
        static IntPtr id_setMonthFooterResource_I;
        static IntPtr id_getMonthHeaderBinder;
        static IntPtr id_setMonthHeaderBinder_Lcom_solvovia_calendar_view_MonthHeaderFooterBinder_;
        static IntPtr id_getMonthHeaderResource;
        static IntPtr id_setMonthHeaderResource_I;
        static IntPtr id_getMonthMargins;
        static IntPtr id_setMonthMargins_Lcom_solvovia_calendar_view_MarginValues_;
        static IntPtr id_getMonthScrollListener;
        static IntPtr id_setMonthScrollListener_Lkotlin_jvm_functions_Function1_;
        static IntPtr id_getMonthViewClass;
        static IntPtr id_setMonthViewClass_Ljava_lang_String_;
        static IntPtr id_getOrientation;
        static IntPtr id_setOrientation_I;
        static IntPtr id_getOutDateStyle;
        static IntPtr id_setOutDateStyle_Lcom_solvovia_calendar_core_OutDateStyle_;
        static IntPtr id_getScrollPaged;
        static IntPtr id_setScrollPaged_Z;
        static IntPtr id_findFirstVisibleDay;
        static IntPtr id_findFirstVisibleMonth;
        static IntPtr id_findLastVisibleDay;
        static IntPtr id_findLastVisibleMonth;
        static IntPtr id_notifyCalendarChanged;
        static IntPtr id_notifyDateChanged_Lorg_threeten_bp_LocalDate_;
        static IntPtr id_notifyDateChanged_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_;
        static IntPtr id_notifyDateChanged_Lorg_threeten_bp_LocalDate_arrayLcom_solvovia_calendar_core_DayPosition_;
        static IntPtr id_notifyDayChanged_Lcom_solvovia_calendar_core_CalendarDay_;
        static IntPtr id_notifyMonthChanged_Lorg_threeten_bp_YearMonth_;
        static IntPtr id_scrollToDate_Lorg_threeten_bp_LocalDate_;
        static IntPtr id_scrollToDate_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_;
        static IntPtr id_scrollToDay_Lcom_solvovia_calendar_core_CalendarDay_;
        static IntPtr id_scrollToMonth_Lorg_threeten_bp_YearMonth_;
        static IntPtr id_setup_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_DayOfWeek_;
        static IntPtr id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_;
        static IntPtr id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_;
        static IntPtr id_smoothScrollToDay_Lcom_solvovia_calendar_core_CalendarDay_;
        static IntPtr id_smoothScrollToMonth_Lorg_threeten_bp_YearMonth_;
        static IntPtr id_updateMonthData;
        static IntPtr id_updateMonthData_Lorg_threeten_bp_YearMonth_;
        static IntPtr id_updateMonthData_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_;
        static IntPtr id_updateMonthData_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_DayOfWeek_;

        /// <summary>
        /// Passes java_class_handle by ref so FindClass can resolve the class on the first call and
        /// store it, and later calls return the stored handle without another lookup.
        /// </summary>
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/solvovia/calendar/view/CalendarView", ref java_class_handle); }
        }

        /// <summary>
        /// Reports the Java class this binding wraps to the Java.Lang.Object base machinery, which
        /// compares it with the runtime class of the instance.
        /// </summary>
        protected override IntPtr ThresholdClass { get { return class_ref; } }

        /// <summary>
        /// The managed counterpart of ThresholdClass; together they tell the base type which Java
        /// class and which C# type form this binding.
        /// </summary>
        protected override Type ThresholdType { get { return typeof (CalendarView); } }

        /// <summary>
        /// Used when the runtime wraps a Java instance that already exists; transfer says whether
        /// the incoming reference is taken over or only borrowed, and no Java object is created
        /// here.
        /// </summary>
        protected CalendarView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Maps this overload to the Java constructor with a single Context parameter, so Java-side
        /// creation can find the matching managed constructor.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;)V", "")]
        public CalendarView(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call passes IntPtr.Zero, so Handle is normally still zero here; a nonzero
            // value means this managed object is already bound to a Java instance, and returning
            // keeps that binding instead of creating a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // The JValue carries only the Java handle of context, not the managed object, which is
            // why context is kept alive explicitly once the call is done.
            var __args = new JValue[1];
            __args[0] = new JValue(context);
            // For a managed subclass the Java object must be of the subclass's own Java type, so
            // creation goes through GetType() and the signature string instead of the cached
            // constructor ID of this class; using the cached ID would build a plain CalendarView
            // on the Java side.
            if (GetType() != typeof(CalendarView)) {
                SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args), JniHandleOwnership.TransferLocalRef);
                Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
                return;
            }

            // The constructor ID is resolved once and reused by every later instance built through
            // this overload.
            if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
            // Creation is split in two: StartCreateInstance allocates the Java object and
            // SetHandle binds it to this managed instance, taking over the local reference, before
            // FinishCreateInstance runs the Java constructor with the same arguments, so the
            // binding already exists while that constructor executes.
            SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
            Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
            // Prevents context from being collected while only its handle, inside the JValue
            // array, is in use by the Java constructor.
            GC.KeepAlive(context);
        }

        /// <summary>
        /// Maps to the Java constructor taking a Context and an AttributeSet; the body follows the
        /// same two-path creation as the one-argument overload.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public CalendarView(Context context, IAttributeSet attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            var __args = new JValue[2];
            __args[0] = new JValue(context);
            // attrs goes in slot 1 to match the second parameter of the JNI signature; the order
            // of the array must follow the signature exactly.
            __args[1] = new JValue(attrs);
            // Subclass path, as in the one-argument constructor: the Java object is built from the
            // runtime type and the signature string.
            if (GetType() != typeof(CalendarView)) {
                SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args), JniHandleOwnership.TransferLocalRef);
                Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
                return;
            }

            if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
            SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args), JniHandleOwnership.TransferLocalRef);
            Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
            // Both reference arguments are kept reachable until the Java constructor has finished
            // with their handles.
            GC.KeepAlive(context);
            GC.KeepAlive(attrs);
        }

        /// <summary>
        /// Maps to the Java constructor taking a Context, an AttributeSet and an int style
        /// attribute.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
        public CalendarView(Context context, IAttributeSet attrs, int defStyleAttr) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            var __args = new JValue[3];
            __args[0] = new JValue(context);
            __args[1] = new JValue(attrs);
            // defStyleAttr is passed by value as a JNI int, so unlike context and attrs it needs
            // no GC.KeepAlive afterward.
            __args[2] = new JValue(defStyleAttr);
            if (GetType() != typeof(CalendarView)) {
                SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args), JniHandleOwnership.TransferLocalRef);
                Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args);
                return;
            }

            if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
                id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
            SetHandle (Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args), JniHandleOwnership.TransferLocalRef);
            Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args);
            GC.KeepAlive(context);
            GC.KeepAlive(attrs);
        }

        /// <summary>
        /// Reads and writes the Java day binder; the property stores nothing on the managed side,
        /// so each get calls into Java and wraps the reference it returns.
        /// </summary>
        public IMonthDayBinder DayBinder {
            [Register("getDayBinder", "()Lcom/solvovia/calendar/view/MonthDayBinder;", "")]
            get {
                if (id_getDayBinder == IntPtr.Zero)
                    id_getDayBinder = JNIEnv.GetMethodID (class_ref, "getDayBinder", "()Lcom/solvovia/calendar/view/MonthDayBinder;");
                // GetObject with TransferLocalRef wraps the returned local reference in a managed
                // peer and takes ownership of it; a null Java result yields null.
                return Java.Lang.Object.GetObject<IMonthDayBinder> (JNIEnv.CallObjectMethod (Handle, id_getDayBinder), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setDayBinder", "(Lcom/solvovia/calendar/view/MonthDayBinder;)V", "")]
            set {
                if (id_setDayBinder_Lcom_solvovia_calendar_view_MonthDayBinder_ == IntPtr.Zero)
                    id_setDayBinder_Lcom_solvovia_calendar_view_MonthDayBinder_ = JNIEnv.GetMethodID (class_ref, "setDayBinder", "(Lcom/solvovia/calendar/view/MonthDayBinder;)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setDayBinder_Lcom_solvovia_calendar_view_MonthDayBinder_, __args);
                // Keeps the binder object alive until Java has received its handle, since the
                // JValue array does not hold the managed object.
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// DaySize is a Java object type here, so it is marshaled as a reference and wrapped with
        /// GetObject on read, not converted as a number.
        /// </summary>
        public DaySize DaySize {
            [Register("getDaySize", "()Lcom/solvovia/calendar/view/DaySize;", "")]
            get {
                if (id_getDaySize == IntPtr.Zero)
                    id_getDaySize = JNIEnv.GetMethodID (class_ref, "getDaySize", "()Lcom/solvovia/calendar/view/DaySize;");
                return Java.Lang.Object.GetObject<DaySize> (JNIEnv.CallObjectMethod (Handle, id_getDaySize), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setDaySize", "(Lcom/solvovia/calendar/view/DaySize;)V", "")]
            set {
                if (id_setDaySize_Lcom_solvovia_calendar_view_DaySize_ == IntPtr.Zero)
                    id_setDaySize_Lcom_solvovia_calendar_view_DaySize_ = JNIEnv.GetMethodID (class_ref, "setDaySize", "(Lcom/solvovia/calendar/view/DaySize;)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setDaySize_Lcom_solvovia_calendar_view_DaySize_, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// A plain int passes through JNI by value, so this setter, unlike the object-valued ones,
        /// has no GC.KeepAlive.
        /// </summary>
        public int DayViewResource {
            [Register("getDayViewResource", "()I", "")]
            get {
                if (id_getDayViewResource == IntPtr.Zero)
                    id_getDayViewResource = JNIEnv.GetMethodID (class_ref, "getDayViewResource", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getDayViewResource);
            }
            [Register("setDayViewResource", "(I)V", "")]
            set {
                if (id_setDayViewResource_I == IntPtr.Zero)
                    id_setDayViewResource_I = JNIEnv.GetMethodID (class_ref, "setDayViewResource", "(I)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setDayViewResource_I, __args);
            }
        }

        /// <summary>
        /// The footer binder shares the IMonthHeaderFooterBinder type with the header binder, but
        /// reads and writes through its own Java accessors, so setting one leaves the other as it
        /// was on the Java side.
        /// </summary>
        public IMonthHeaderFooterBinder MonthFooterBinder {
            [Register("getMonthFooterBinder", "()Lcom/solvovia/calendar/view/MonthHeaderFooterBinder;", "")]
            get {
                if (id_getMonthFooterBinder == IntPtr.Zero)
                    id_getMonthFooterBinder = JNIEnv.GetMethodID (class_ref, "getMonthFooterBinder", "()Lcom/solvovia/calendar/view/MonthHeaderFooterBinder;");
                return Java.Lang.Object.GetObject<IMonthHeaderFooterBinder> (JNIEnv.CallObjectMethod (Handle, id_getMonthFooterBinder), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setMonthFooterBinder", "(Lcom/solvovia/calendar/view/MonthHeaderFooterBinder;)V", "")]
            set {
                if (id_setMonthFooterBinder_Lcom_solvovia_calendar_view_MonthHeaderFooterBinder_ == IntPtr.Zero)
                    id_setMonthFooterBinder_Lcom_solvovia_calendar_view_MonthHeaderFooterBinder_ = JNIEnv.GetMethodID (class_ref, "setMonthFooterBinder", "(Lcom/solvovia/calendar/view/MonthHeaderFooterBinder;)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setMonthFooterBinder_Lcom_solvovia_calendar_view_MonthHeaderFooterBinder_, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Int-valued like DayViewResource: the value is passed by value and returned by
        /// CallIntMethod without wrapping.
        /// </summary>
        public int MonthFooterResource {
            [Register("getMonthFooterResource", "()I", "")]
            get {
                if (id_getMonthFooterResource == IntPtr.Zero)
                    id_getMonthFooterResource = JNIEnv.GetMethodID (class_ref, "getMonthFooterResource", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getMonthFooterResource);
            }
            [Register("setMonthFooterResource", "(I)V", "")]
            set {
                if (id_setMonthFooterResource_I == IntPtr.Zero)
                    id_setMonthFooterResource_I = JNIEnv.GetMethodID (class_ref, "setMonthFooterResource", "(I)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setMonthFooterResource_I, __args);
            }
        }

        /// <summary>
        /// Header counterpart of MonthFooterBinder, same marshaling with separate method IDs.
        /// </summary>
        public IMonthHeaderFooterBinder MonthHeaderBinder {
            [Register("getMonthHeaderBinder", "()Lcom/solvovia/calendar/view/MonthHeaderFooterBinder;", "")]
            get {
                if (id_getMonthHeaderBinder == IntPtr.Zero)
                    id_getMonthHeaderBinder = JNIEnv.GetMethodID (class_ref, "getMonthHeaderBinder", "()Lcom/solvovia/calendar/view/MonthHeaderFooterBinder;");
                return Java.Lang.Object.GetObject<IMonthHeaderFooterBinder> (JNIEnv.CallObjectMethod (Handle, id_getMonthHeaderBinder), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setMonthHeaderBinder", "(Lcom/solvovia/calendar/view/MonthHeaderFooterBinder;)V", "")]
            set {
                if (id_setMonthHeaderBinder_Lcom_solvovia_calendar_view_MonthHeaderFooterBinder_ == IntPtr.Zero)
                    id_setMonthHeaderBinder_Lcom_solvovia_calendar_view_MonthHeaderFooterBinder_ = JNIEnv.GetMethodID (class_ref, "setMonthHeaderBinder", "(Lcom/solvovia/calendar/view/MonthHeaderFooterBinder;)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setMonthHeaderBinder_Lcom_solvovia_calendar_view_MonthHeaderFooterBinder_, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Header counterpart of MonthFooterResource.
        /// </summary>
        public int MonthHeaderResource {
            [Register("getMonthHeaderResource", "()I", "")]
            get {
                if (id_getMonthHeaderResource == IntPtr.Zero)
                    id_getMonthHeaderResource = JNIEnv.GetMethodID (class_ref, "getMonthHeaderResource", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getMonthHeaderResource);
            }
            [Register("setMonthHeaderResource", "(I)V", "")]
            set {
                if (id_setMonthHeaderResource_I == IntPtr.Zero)
                    id_setMonthHeaderResource_I = JNIEnv.GetMethodID (class_ref, "setMonthHeaderResource", "(I)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setMonthHeaderResource_I, __args);
            }
        }

        /// <summary>
        /// MarginValues crosses as a Java object reference, wrapped on read and kept alive on write
        /// like the other object-valued properties.
        /// </summary>
        public MarginValues MonthMargins {
            [Register("getMonthMargins", "()Lcom/solvovia/calendar/view/MarginValues;", "")]
            get {
                if (id_getMonthMargins == IntPtr.Zero)
                    id_getMonthMargins = JNIEnv.GetMethodID (class_ref, "getMonthMargins", "()Lcom/solvovia/calendar/view/MarginValues;");
                return Java.Lang.Object.GetObject<MarginValues> (JNIEnv.CallObjectMethod (Handle, id_getMonthMargins), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setMonthMargins", "(Lcom/solvovia/calendar/view/MarginValues;)V", "")]
            set {
                if (id_setMonthMargins_Lcom_solvovia_calendar_view_MarginValues_ == IntPtr.Zero)
                    id_setMonthMargins_Lcom_solvovia_calendar_view_MarginValues_ = JNIEnv.GetMethodID (class_ref, "setMonthMargins", "(Lcom/solvovia/calendar/view/MarginValues;)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setMonthMargins_Lcom_solvovia_calendar_view_MarginValues_, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// The listener is typed as Kotlin's Function1, so a managed callback must be supplied as a
        /// Java-bound object implementing IFunction1 rather than as a C# delegate.
        /// </summary>
        public IFunction1 MonthScrollListener {
            [Register("getMonthScrollListener", "()Lkotlin/jvm/functions/Function1;", "")]
            get {
                if (id_getMonthScrollListener == IntPtr.Zero)
                    id_getMonthScrollListener = JNIEnv.GetMethodID (class_ref, "getMonthScrollListener", "()Lkotlin/jvm/functions/Function1;");
                return Java.Lang.Object.GetObject<IFunction1> (JNIEnv.CallObjectMethod (Handle, id_getMonthScrollListener), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setMonthScrollListener", "(Lkotlin/jvm/functions/Function1;)V", "")]
            set {
                if (id_setMonthScrollListener_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
                    id_setMonthScrollListener_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "setMonthScrollListener", "(Lkotlin/jvm/functions/Function1;)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setMonthScrollListener_Lkotlin_jvm_functions_Function1_, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Strings need explicit conversion in both directions because JNI passes Java string
        /// references, not .NET strings.
        /// </summary>
        public string MonthViewClass {
            [Register("getMonthViewClass", "()Ljava/lang/String;", "")]
            get {
                if (id_getMonthViewClass == IntPtr.Zero)
                    id_getMonthViewClass = JNIEnv.GetMethodID (class_ref, "getMonthViewClass", "()Ljava/lang/String;");
                // GetString converts the returned Java string into a .NET string and, with
                // TransferLocalRef, releases the local reference afterward.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getMonthViewClass), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setMonthViewClass", "(Ljava/lang/String;)V", "")]
            set {
                if (id_setMonthViewClass_Ljava_lang_String_ == IntPtr.Zero)
                    id_setMonthViewClass_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setMonthViewClass", "(Ljava/lang/String;)V");
                // NewString creates a Java string as a local reference that the setter owns.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    var __args = new JValue[1];
                    __args[0] = new JValue(native_value);
                    JNIEnv.CallVoidMethod (Handle, id_setMonthViewClass_Ljava_lang_String_, __args);
                } finally {
                    // Runs even if the Java call throws, so each set releases its temporary string
                    // reference and repeated sets do not accumulate local references.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// The orientation is exchanged as a raw int; this code does no mapping to or check against
        /// named constants.
        /// </summary>
        public int Orientation {
            [Register("getOrientation", "()I", "")]
            get {
                if (id_getOrientation == IntPtr.Zero)
                    id_getOrientation = JNIEnv.GetMethodID (class_ref, "getOrientation", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getOrientation);
            }
            [Register("setOrientation", "(I)V", "")]
            set {
                if (id_setOrientation_I == IntPtr.Zero)
                    id_setOrientation_I = JNIEnv.GetMethodID (class_ref, "setOrientation", "(I)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setOrientation_I, __args);
            }
        }

        /// <summary>
        /// OutDateStyle is a Java object type in the core package, marshaled by reference like
        /// DaySize.
        /// </summary>
        public OutDateStyle OutDateStyle {
            [Register("getOutDateStyle", "()Lcom/solvovia/calendar/core/OutDateStyle;", "")]
            get {
                if (id_getOutDateStyle == IntPtr.Zero)
                    id_getOutDateStyle = JNIEnv.GetMethodID (class_ref, "getOutDateStyle", "()Lcom/solvovia/calendar/core/OutDateStyle;");
                return Java.Lang.Object.GetObject<OutDateStyle> (JNIEnv.CallObjectMethod (Handle, id_getOutDateStyle), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setOutDateStyle", "(Lcom/solvovia/calendar/core/OutDateStyle;)V", "")]
            set {
                if (id_setOutDateStyle_Lcom_solvovia_calendar_core_OutDateStyle_ == IntPtr.Zero)
                    id_setOutDateStyle_Lcom_solvovia_calendar_core_OutDateStyle_ = JNIEnv.GetMethodID (class_ref, "setOutDateStyle", "(Lcom/solvovia/calendar/core/OutDateStyle;)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setOutDateStyle_Lcom_solvovia_calendar_core_OutDateStyle_, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Maps to the JNI boolean type Z, read with CallBooleanMethod and written as a one-element
        /// JValue array.
        /// </summary>
        public bool ScrollPaged {
            [Register("getScrollPaged", "()Z", "")]
            get {
                if (id_getScrollPaged == IntPtr.Zero)
                    id_getScrollPaged = JNIEnv.GetMethodID (class_ref, "getScrollPaged", "()Z");
                return JNIEnv.CallBooleanMethod (Handle, id_getScrollPaged);
            }
            [Register("setScrollPaged", "(Z)V", "")]
            set {
                if (id_setScrollPaged_Z == IntPtr.Zero)
                    id_setScrollPaged_Z = JNIEnv.GetMethodID (class_ref, "setScrollPaged", "(Z)V");
                var __args = new JValue[1];
                __args[0] = new JValue(value);
                JNIEnv.CallVoidMethod (Handle, id_setScrollPaged_Z, __args);
            }
        }

        /// <summary>
        /// Returns a wrapped CalendarDay from Java; a null Java result gives null, so callers must
        /// handle the case of no day being found.
        /// </summary>
        [Register("findFirstVisibleDay", "()Lcom/solvovia/calendar/core/CalendarDay;", "")]
        public CalendarDay FindFirstVisibleDay()
        {
            if (id_findFirstVisibleDay == IntPtr.Zero)
                id_findFirstVisibleDay = JNIEnv.GetMethodID (class_ref, "findFirstVisibleDay", "()Lcom/solvovia/calendar/core/CalendarDay;");
            return Java.Lang.Object.GetObject<CalendarDay> (JNIEnv.CallObjectMethod (Handle, id_findFirstVisibleDay), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Month-level counterpart of FindFirstVisibleDay, wrapping the Java CalendarMonth result,
        /// or null.
        /// </summary>
        [Register("findFirstVisibleMonth", "()Lcom/solvovia/calendar/core/CalendarMonth;", "")]
        public CalendarMonth FindFirstVisibleMonth()
        {
            if (id_findFirstVisibleMonth == IntPtr.Zero)
                id_findFirstVisibleMonth = JNIEnv.GetMethodID (class_ref, "findFirstVisibleMonth", "()Lcom/solvovia/calendar/core/CalendarMonth;");
            return Java.Lang.Object.GetObject<CalendarMonth> (JNIEnv.CallObjectMethod (Handle, id_findFirstVisibleMonth), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Same marshaling as FindFirstVisibleDay through its own method ID.
        /// </summary>
        [Register("findLastVisibleDay", "()Lcom/solvovia/calendar/core/CalendarDay;", "")]
        public CalendarDay FindLastVisibleDay()
        {
            if (id_findLastVisibleDay == IntPtr.Zero)
                id_findLastVisibleDay = JNIEnv.GetMethodID (class_ref, "findLastVisibleDay", "()Lcom/solvovia/calendar/core/CalendarDay;");
            return Java.Lang.Object.GetObject<CalendarDay> (JNIEnv.CallObjectMethod (Handle, id_findLastVisibleDay), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Same marshaling as FindFirstVisibleMonth through its own method ID.
        /// </summary>
        [Register("findLastVisibleMonth", "()Lcom/solvovia/calendar/core/CalendarMonth;", "")]
        public CalendarMonth FindLastVisibleMonth()
        {
            if (id_findLastVisibleMonth == IntPtr.Zero)
                id_findLastVisibleMonth = JNIEnv.GetMethodID (class_ref, "findLastVisibleMonth", "()Lcom/solvovia/calendar/core/CalendarMonth;");
            return Java.Lang.Object.GetObject<CalendarMonth> (JNIEnv.CallObjectMethod (Handle, id_findLastVisibleMonth), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// With no arguments, CallVoidMethod is used without a JValue array.
        /// </summary>
        [Register("notifyCalendarChanged", "()V", "")]
        public void NotifyCalendarChanged()
        {
            if (id_notifyCalendarChanged == IntPtr.Zero)
                id_notifyCalendarChanged = JNIEnv.GetMethodID (class_ref, "notifyCalendarChanged", "()V");
            JNIEnv.CallVoidMethod (Handle, id_notifyCalendarChanged);
        }

        /// <summary>
        /// Single-date overload; it resolves its own method ID because JNI treats each
        /// notifyDateChanged signature as a separate method.
        /// </summary>
        [Register("notifyDateChanged", "(Lorg/threeten/bp/LocalDate;)V", "")]
        public void NotifyDateChanged(LocalDate date)
        {
            if (id_notifyDateChanged_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
                id_notifyDateChanged_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "notifyDateChanged", "(Lorg/threeten/bp/LocalDate;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(date);
            JNIEnv.CallVoidMethod (Handle, id_notifyDateChanged_Lorg_threeten_bp_LocalDate_, __args);
            GC.KeepAlive(date);
        }

        /// <summary>
        /// Overload with one DayPosition; a call such as NotifyDateChanged(date, p) binds here and
        /// not to the params overload, because C# prefers the normal form over the expanded params
        /// form.
        /// </summary>
        [Register("notifyDateChanged", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendar/core/DayPosition;)V", "")]
        public void NotifyDateChanged(LocalDate date, DayPosition position)
        {
            if (id_notifyDateChanged_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_ == IntPtr.Zero)
                id_notifyDateChanged_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_ = JNIEnv.GetMethodID (class_ref, "notifyDateChanged", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendar/core/DayPosition;)V");
            var __args = new JValue[2];
            __args[0] = new JValue(date);
            __args[1] = new JValue(position);
            JNIEnv.CallVoidMethod (Handle, id_notifyDateChanged_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_, __args);
            GC.KeepAlive(date);
            GC.KeepAlive(position);
        }

        /// <summary>
        /// Params overload: NotifyDateChanged(date, p1, p2) builds a two-element managed array that
        /// is converted to a Java DayPosition array; a call with one position goes to the overload
        /// above instead.
        /// </summary>
        [Register("notifyDateChanged", "(Lorg/threeten/bp/LocalDate;[Lcom/solvovia/calendar/core/DayPosition;)V", "")]
        public void NotifyDateChanged(LocalDate date, params DayPosition[] position)
        {
            if (id_notifyDateChanged_Lorg_threeten_bp_LocalDate_arrayLcom_solvovia_calendar_core_DayPosition_ == IntPtr.Zero)
                id_notifyDateChanged_Lorg_threeten_bp_LocalDate_arrayLcom_solvovia_calendar_core_DayPosition_ = JNIEnv.GetMethodID (class_ref, "notifyDateChanged", "(Lorg/threeten/bp/LocalDate;[Lcom/solvovia/calendar/core/DayPosition;)V");
            // NewArray builds a Java array from the managed elements; its local reference is owned
            // here and released in the finally block.
            IntPtr native_position = JNIEnv.NewArray<DayPosition> (position);
            try {
                var __args = new JValue[2];
                __args[0] = new JValue(date);
                __args[1] = new JValue(native_position);
                JNIEnv.CallVoidMethod (Handle, id_notifyDateChanged_Lorg_threeten_bp_LocalDate_arrayLcom_solvovia_calendar_core_DayPosition_, __args);
            } finally {
                // Cleanup runs only for a non-null managed array: CopyArray writes the Java
                // array's elements back into position so any change made on the Java side shows up
                // in the caller's array, and then the local array reference is deleted.
                if (position != null) {
                    JNIEnv.CopyArray<DayPosition> (native_position, position);
                    JNIEnv.DeleteLocalRef (native_position);
                    GC.KeepAlive(date);
                    GC.KeepAlive(position);
                }
            }
        }

        /// <summary>
        /// Refreshes by CalendarDay object instead of by date; the day reference is kept alive
        /// until the call has returned.
        /// </summary>
        [Register("notifyDayChanged", "(Lcom/solvovia/calendar/core/CalendarDay;)V", "")]
        public void NotifyDayChanged(CalendarDay day)
        {
            if (id_notifyDayChanged_Lcom_solvovia_calendar_core_CalendarDay_ == IntPtr.Zero)
                id_notifyDayChanged_Lcom_solvovia_calendar_core_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "notifyDayChanged", "(Lcom/solvovia/calendar/core/CalendarDay;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(day);
            JNIEnv.CallVoidMethod (Handle, id_notifyDayChanged_Lcom_solvovia_calendar_core_CalendarDay_, __args);
            GC.KeepAlive(day);
        }

        /// <summary>
        /// Passes the YearMonth as a Java reference; month is kept reachable for the duration of
        /// the call.
        /// </summary>
        [Register("notifyMonthChanged", "(Lorg/threeten/bp/YearMonth;)V", "")]
        public void NotifyMonthChanged(YearMonth month)
        {
            if (id_notifyMonthChanged_Lorg_threeten_bp_YearMonth_ == IntPtr.Zero)
                id_notifyMonthChanged_Lorg_threeten_bp_YearMonth_ = JNIEnv.GetMethodID (class_ref, "notifyMonthChanged", "(Lorg/threeten/bp/YearMonth;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(month);
            JNIEnv.CallVoidMethod (Handle, id_notifyMonthChanged_Lorg_threeten_bp_YearMonth_, __args);
            GC.KeepAlive(month);
        }

        /// <summary>
        /// Forwards the jump request with only the date; any choice of position is left to the Java
        /// method of this signature.
        /// </summary>
        [Register("scrollToDate", "(Lorg/threeten/bp/LocalDate;)V", "")]
        public void ScrollToDate(LocalDate date)
        {
            if (id_scrollToDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
                id_scrollToDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "scrollToDate", "(Lorg/threeten/bp/LocalDate;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(date);
            JNIEnv.CallVoidMethod (Handle, id_scrollToDate_Lorg_threeten_bp_LocalDate_, __args);
            GC.KeepAlive(date);
        }

        /// <summary>
        /// Two-argument form with an explicit DayPosition, resolved through its own method ID.
        /// </summary>
        [Register("scrollToDate", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendar/core/DayPosition;)V", "")]
        public void ScrollToDate(LocalDate date, DayPosition position)
        {
            if (id_scrollToDate_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_ == IntPtr.Zero)
                id_scrollToDate_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_ = JNIEnv.GetMethodID (class_ref, "scrollToDate", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendar/core/DayPosition;)V");
            var __args = new JValue[2];
            __args[0] = new JValue(date);
            __args[1] = new JValue(position);
            JNIEnv.CallVoidMethod (Handle, id_scrollToDate_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_, __args);
            GC.KeepAlive(date);
            GC.KeepAlive(position);
        }

        /// <summary>
        /// Scroll target given as a CalendarDay instead of a LocalDate and DayPosition pair.
        /// </summary>
        [Register("scrollToDay", "(Lcom/solvovia/calendar/core/CalendarDay;)V", "")]
        public void ScrollToDay(CalendarDay day)
        {
            if (id_scrollToDay_Lcom_solvovia_calendar_core_CalendarDay_ == IntPtr.Zero)
                id_scrollToDay_Lcom_solvovia_calendar_core_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "scrollToDay", "(Lcom/solvovia/calendar/core/CalendarDay;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(day);
            JNIEnv.CallVoidMethod (Handle, id_scrollToDay_Lcom_solvovia_calendar_core_CalendarDay_, __args);
            GC.KeepAlive(day);
        }

        /// <summary>
        /// Month-level scroll; the YearMonth is passed as a reference and kept alive until Java
        /// returns.
        /// </summary>
        [Register("scrollToMonth", "(Lorg/threeten/bp/YearMonth;)V", "")]
        public void ScrollToMonth(YearMonth month)
        {
            if (id_scrollToMonth_Lorg_threeten_bp_YearMonth_ == IntPtr.Zero)
                id_scrollToMonth_Lorg_threeten_bp_YearMonth_ = JNIEnv.GetMethodID (class_ref, "scrollToMonth", "(Lorg/threeten/bp/YearMonth;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(month);
            JNIEnv.CallVoidMethod (Handle, id_scrollToMonth_Lorg_threeten_bp_YearMonth_, __args);
            GC.KeepAlive(month);
        }

        /// <summary>
        /// Passes the start month, end month and first weekday to Java in that order; the JValue
        /// slots must match the order of the signature, so reordering them would hand Java
        /// mismatched arguments.
        /// </summary>
        [Register("setup", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/DayOfWeek;)V", "")]
        public void Setup(YearMonth startMonth, YearMonth endMonth, Org.Threeten.BP.DayOfWeek firstDayOfWeek)
        {
            if (id_setup_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_DayOfWeek_ == IntPtr.Zero)
                id_setup_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_DayOfWeek_ = JNIEnv.GetMethodID (class_ref, "setup", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/DayOfWeek;)V");
            var __args = new JValue[3];
            __args[0] = new JValue(startMonth);
            __args[1] = new JValue(endMonth);
            __args[2] = new JValue(firstDayOfWeek);
            JNIEnv.CallVoidMethod (Handle, id_setup_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_DayOfWeek_, __args);
            GC.KeepAlive(startMonth);
            GC.KeepAlive(endMonth);
            GC.KeepAlive(firstDayOfWeek);
        }

        /// <summary>
        /// Smooth counterpart of ScrollToDate(LocalDate), with its own method ID and identical
        /// marshaling.
        /// </summary>
        [Register("smoothScrollToDate", "(Lorg/threeten/bp/LocalDate;)V", "")]
        public void SmoothScrollToDate(LocalDate date)
        {
            if (id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_ == IntPtr.Zero)
                id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_ = JNIEnv.GetMethodID (class_ref, "smoothScrollToDate", "(Lorg/threeten/bp/LocalDate;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(date);
            JNIEnv.CallVoidMethod (Handle, id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_, __args);
            GC.KeepAlive(date);
        }

        /// <summary>
        /// Smooth counterpart of ScrollToDate(LocalDate, DayPosition).
        /// </summary>
        [Register("smoothScrollToDate", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendar/core/DayPosition;)V", "")]
        public void SmoothScrollToDate(LocalDate date, DayPosition position)
        {
            if (id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_ == IntPtr.Zero)
                id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_ = JNIEnv.GetMethodID (class_ref, "smoothScrollToDate", "(Lorg/threeten/bp/LocalDate;Lcom/solvovia/calendar/core/DayPosition;)V");
            var __args = new JValue[2];
            __args[0] = new JValue(date);
            __args[1] = new JValue(position);
            JNIEnv.CallVoidMethod (Handle, id_smoothScrollToDate_Lorg_threeten_bp_LocalDate_Lcom_solvovia_calendar_core_DayPosition_, __args);
            GC.KeepAlive(date);
            GC.KeepAlive(position);
        }

        /// <summary>
        /// Smooth counterpart of ScrollToDay.
        /// </summary>
        [Register("smoothScrollToDay", "(Lcom/solvovia/calendar/core/CalendarDay;)V", "")]
        public void SmoothScrollToDay(CalendarDay day)
        {
            if (id_smoothScrollToDay_Lcom_solvovia_calendar_core_CalendarDay_ == IntPtr.Zero)
                id_smoothScrollToDay_Lcom_solvovia_calendar_core_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "smoothScrollToDay", "(Lcom/solvovia/calendar/core/CalendarDay;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(day);
            JNIEnv.CallVoidMethod (Handle, id_smoothScrollToDay_Lcom_solvovia_calendar_core_CalendarDay_, __args);
            GC.KeepAlive(day);
        }

        /// <summary>
        /// Smooth counterpart of ScrollToMonth.
        /// </summary>
        [Register("smoothScrollToMonth", "(Lorg/threeten/bp/YearMonth;)V", "")]
        public void SmoothScrollToMonth(YearMonth month)
        {
            if (id_smoothScrollToMonth_Lorg_threeten_bp_YearMonth_ == IntPtr.Zero)
                id_smoothScrollToMonth_Lorg_threeten_bp_YearMonth_ = JNIEnv.GetMethodID (class_ref, "smoothScrollToMonth", "(Lorg/threeten/bp/YearMonth;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(month);
            JNIEnv.CallVoidMethod (Handle, id_smoothScrollToMonth_Lorg_threeten_bp_YearMonth_, __args);
            GC.KeepAlive(month);
        }

        /// <summary>
        /// Four updateMonthData overloads take zero to three arguments; none fills in defaults on
        /// the managed side, so each reaches a distinct Java method that decides what the omitted
        /// values are.
        /// </summary>
        [Register("updateMonthData", "()V", "")]
        public void UpdateMonthData()
        {
            if (id_updateMonthData == IntPtr.Zero)
                id_updateMonthData = JNIEnv.GetMethodID (class_ref, "updateMonthData", "()V");
            JNIEnv.CallVoidMethod (Handle, id_updateMonthData);
        }

        /// <summary>
        /// Passes only a new start month, leaving the remaining values to this Java overload.
        /// </summary>
        [Register("updateMonthData", "(Lorg/threeten/bp/YearMonth;)V", "")]
        public void UpdateMonthData(YearMonth startMonth)
        {
            if (id_updateMonthData_Lorg_threeten_bp_YearMonth_ == IntPtr.Zero)
                id_updateMonthData_Lorg_threeten_bp_YearMonth_ = JNIEnv.GetMethodID (class_ref, "updateMonthData", "(Lorg/threeten/bp/YearMonth;)V");
            var __args = new JValue[1];
            __args[0] = new JValue(startMonth);
            JNIEnv.CallVoidMethod (Handle, id_updateMonthData_Lorg_threeten_bp_YearMonth_, __args);
            GC.KeepAlive(startMonth);
        }

        /// <summary>
        /// Passes start and end months in signature order, each kept alive until the call has
        /// returned.
        /// </summary>
        [Register("updateMonthData", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)V", "")]
        public void UpdateMonthData(YearMonth startMonth, YearMonth endMonth)
        {
            if (id_updateMonthData_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_ == IntPtr.Zero)
                id_updateMonthData_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_ = JNIEnv.GetMethodID (class_ref, "updateMonthData", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;)V");
            var __args = new JValue[2];
            __args[0] = new JValue(startMonth);
            __args[1] = new JValue(endMonth);
            JNIEnv.CallVoidMethod (Handle, id_updateMonthData_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_, __args);
            GC.KeepAlive(startMonth);
            GC.KeepAlive(endMonth);
        }

        /// <summary>
        /// Full form with the same argument order as Setup: start month, end month, first weekday.
        /// </summary>
        [Register("updateMonthData", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/DayOfWeek;)V", "")]
        public void UpdateMonthData(YearMonth startMonth, YearMonth endMonth, Org.Threeten.BP.DayOfWeek firstDayOfWeek)
        {
            if (id_updateMonthData_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_DayOfWeek_ == IntPtr.Zero)
                id_updateMonthData_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_DayOfWeek_ = JNIEnv.GetMethodID (class_ref, "updateMonthData", "(Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/YearMonth;Lorg/threeten/bp/DayOfWeek;)V");
            var __args = new JValue[3];
            __args[0] = new JValue(startMonth);
            __args[1] = new JValue(endMonth);
            __args[2] = new JValue(firstDayOfWeek);
            JNIEnv.CallVoidMethod (Handle, id_updateMonthData_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_YearMonth_Lorg_threeten_bp_DayOfWeek_, __args);
            GC.KeepAlive(startMonth);
            GC.KeepAlive(endMonth);
            GC.KeepAlive(firstDayOfWeek);
        }
    }
}
