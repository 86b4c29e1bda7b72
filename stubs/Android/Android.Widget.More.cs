// Stands in for the Android platform: more of android.widget (Android.Widget): buttons with state, scrolling and
// progress views, layouts, adapters and lists, pop-ups, pickers, toasts. They keep what is set on them.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/CompoundButton", DoNotGenerateAcw = true)]
    public abstract partial class CompoundButton : Button, ICheckable
    {
        bool isChecked;
        IOnCheckedChangeListener listener;
        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                listener?.OnCheckedChanged(this, value);
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }
        public virtual void Toggle() => Checked = !Checked;
        public override bool PerformClick() { Toggle(); return base.PerformClick(); }
        public virtual void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => this.listener = listener;
        public virtual ColorStateList ButtonTintList { get; set; }
        public virtual Drawable ButtonDrawable { get; set; }

        public interface IOnCheckedChangeListener : IJavaObject { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public interface ICheckable : IJavaObject
    {
        bool Checked { get; set; }
        void Toggle();
    }

    [Register("android/widget/CheckBox", DoNotGenerateAcw = true)]
    public partial class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("android/widget/Switch", DoNotGenerateAcw = true)]
    public partial class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual ColorStateList ThumbTintList { get; set; }
    }

    [Register("android/widget/RadioButton", DoNotGenerateAcw = true)]
    public partial class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override void Toggle() { if (!Checked) base.Toggle(); }
    }

    [Register("android/widget/CheckedTextView", DoNotGenerateAcw = true)]
    public partial class CheckedTextView : TextView, ICheckable
    {
        public CheckedTextView(Context context) : base(context) { }
        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool Checked { get; set; }
        public virtual void Toggle() => Checked = !Checked;
        public virtual Drawable CheckMarkDrawable { get; set; }
    }

    [Register("android/widget/RadioGroup", DoNotGenerateAcw = true)]
    public partial class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        IOnCheckedChangeListener listener;
        /// <summary>
        /// Clicking a child RadioButton here does not update CheckedRadioButtonId or uncheck its
        /// siblings, because this stub does not watch its children; Android's RadioGroup does. Only
        /// Check changes the selection.
        /// </summary>
        public virtual int CheckedRadioButtonId { get; private set; } = -1;
        public virtual void Check(int id)
        {
            if (id == CheckedRadioButtonId) return;
            for (int i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is RadioButton r) r.Checked = r.Id == id;
            CheckedRadioButtonId = id;
            listener?.OnCheckedChanged(this, id);
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }
        public virtual void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => this.listener = listener;

        public interface IOnCheckedChangeListener : IJavaObject { void OnCheckedChanged(RadioGroup group, int checkedId); }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }
    }

    [Register("android/widget/ScrollView", DoNotGenerateAcw = true)]
    public partial class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected virtual void OnOverScrolled(int scrollX, int scrollY, bool clampedX, bool clampedY) => ScrollTo(scrollX, scrollY);
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool FillViewport { get; set; }
        public virtual bool SmoothScrollingEnabled { get; set; } = true;
        /// <summary>
        /// This jumps to the target at once, whereas Android animates the scroll over time.
        /// </summary>
        public virtual void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
        public virtual void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);
        /// <summary>
        /// This jumps at once, moves no focus and always returns true. Android smooth-scrolls to
        /// the top or bottom and also moves focus to the first or last child.
        /// </summary>
        public virtual bool FullScroll(FocusSearchDirection direction) { ScrollTo(ScrollX, direction == FocusSearchDirection.Down ? Math.Max(0, (GetChildAt(0)?.Height ?? 0) - Height) : 0); return true; }
    }

    [Register("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
    public partial class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool FillViewport { get; set; }
        public virtual void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
        public virtual void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);
        /// <summary>
        /// As in ScrollView, this jumps at once without moving focus and always returns true.
        /// Android smooth-scrolls to the left or right edge and moves focus.
        /// </summary>
        public virtual bool FullScroll(FocusSearchDirection direction) { ScrollTo(direction == FocusSearchDirection.Right ? Math.Max(0, (GetChildAt(0)?.Width ?? 0) - Width) : 0, ScrollY); return true; }
    }

    [Register("android/widget/ProgressBar", DoNotGenerateAcw = true)]
    public partial class ProgressBar : View
    {
        int progress;
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Lowering Max or raising Min here leaves the current progress where it is. Android clamps
        /// the progress into the new range.
        /// </summary>
        public virtual int Max { get; set; } = 100;
        public virtual int Min { get; set; }
        public virtual int Progress { get => progress; set => progress = Math.Max(Min, Math.Min(Max, value)); }
        /// <summary>
        /// The animate flag is ignored and the value is set at once. Android can animate the
        /// change.
        /// </summary>
        public virtual void SetProgress(int progress, bool animate) => Progress = progress;
        public virtual ColorStateList ProgressTintList { get; set; }
        /// <summary>The progress drawable a horizontal progress bar's style gives it (the app's progress bars tint it).</summary>
        public virtual Drawable ProgressDrawable { get; set; } = new GradientDrawable();
        /// <summary>The spinning drawable the platform theme gives every progress bar.</summary>
        public virtual Drawable IndeterminateDrawable { get; set; } = new GradientDrawable();
    }

    [Register("android/widget/AbsSeekBar", DoNotGenerateAcw = true)]
    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual Drawable Thumb { get; set; }
        public virtual ColorStateList ThumbTintList { get; set; }
    }

    [Register("android/widget/SeekBar", DoNotGenerateAcw = true)]
    public partial class SeekBar : AbsSeekBar
    {
        IOnSeekBarChangeListener listener;
        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;
        public override int Progress
        {
            get => base.Progress;
            set { var old = base.Progress; base.Progress = value; if (old != base.Progress) Changed(false); }
        }
        void Changed(bool fromUser)
        {
            listener?.OnProgressChanged(this, Progress, fromUser);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }
        /// <summary>Moves the thumb as a user's drag does: start, progress, stop.</summary>
        public void Drag(int progress)
        {
            listener?.OnStartTrackingTouch(this);
            StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
            var old = base.Progress; base.Progress = progress; if (old != base.Progress) Changed(true);
            listener?.OnStopTrackingTouch(this);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
        }

        public interface IOnSeekBarChangeListener : IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; } public int Progress { get; } public bool FromUser { get; }
        }
        public class StartTrackingTouchEventArgs : EventArgs { public StartTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; } public SeekBar SeekBar { get; } }
        public class StopTrackingTouchEventArgs : EventArgs { public StopTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; } public SeekBar SeekBar { get; } }
    }

    [Register("android/widget/RatingBar", DoNotGenerateAcw = true)]
    public partial class RatingBar : AbsSeekBar
    {
        public RatingBar(Context context) : base(context) { }
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RatingBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        float rating;
        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;
        /// <summary>
        /// Rating is kept apart from Progress here, with no clamping to a star count and no
        /// rounding to a step size. In Android, setting the rating sets the progress.
        /// </summary>
        public virtual float Rating { get => rating; set { if (rating == value) return; rating = value; RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs(this, value, false)); } }

        public class RatingBarChangeEventArgs : EventArgs
        {
            public RatingBarChangeEventArgs(RatingBar ratingBar, float rating, bool fromUser) { RatingBar = ratingBar; Rating = rating; FromUser = fromUser; }
            public RatingBar RatingBar { get; } public float Rating { get; } public bool FromUser { get; }
        }
    }

    [Register("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual GravityFlags Gravity { get; set; }
        public virtual void SetGravity(GravityFlags gravity) => Gravity = gravity;

        [Register("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new partial class LayoutParams : MarginLayoutParams
        {
            readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            public virtual void AddRule(LayoutRules verb) => rules[verb] = -1;
            public virtual void AddRule(LayoutRules verb, int subject) => rules[verb] = subject;
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8,
        AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14,
        CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18, AlignEnd = 19, AlignParentStart = 20, AlignParentEnd = 21,
    }

    [Register("android/widget/Space", DoNotGenerateAcw = true)]
    public sealed class Space : View
    {
        public Space(Context context) : base(context) { }
        public Space(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    [Register("android/widget/GridLayout", DoNotGenerateAcw = true)]
    public partial class GridLayout : ViewGroup
    {
        public GridLayout(Context context) : base(context) { }
        public GridLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public GridLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public GridLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected GridLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual int ColumnCount { get; set; }
        public virtual int RowCount { get; set; }
        public virtual GridOrientation Orientation { get; set; }
        public static Spec InvokeSpec(int start) => new Spec(start, 1, 0f);
        public static Spec InvokeSpec(int start, float weight) => new Spec(start, 1, weight);
        public static Spec InvokeSpec(int start, int size) => new Spec(start, size, 0f);
        public static Spec InvokeSpec(int start, int size, float weight) => new Spec(start, size, weight);

        public class Spec : Java.Lang.Object
        {
            internal Spec(int start, int size, float weight) { Start = start; Size = size; Weight = weight; }
            public int Start { get; } public int Size { get; } public float Weight { get; }
        }

        [Register("android/widget/GridLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new partial class LayoutParams : MarginLayoutParams
        {
            public LayoutParams() : base(WrapContent, WrapContent) { }
            public LayoutParams(Spec rowSpec, Spec columnSpec) : this() { RowSpec = rowSpec; ColumnSpec = columnSpec; }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public virtual Spec RowSpec { get; set; }
            public virtual Spec ColumnSpec { get; set; }
            public virtual void SetGravity(GravityFlags gravity) => Gravity = gravity;
            public GravityFlags Gravity { get; set; }
        }
    }

    public enum GridOrientation { Horizontal = 0, Vertical = 1 }

    public enum ToastLength { Short = 0, Long = 1 }

    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public class Toast : Java.Lang.Object
    {
        /// <summary>The toasts shown, in order; a host may read them.</summary>
        public static readonly List<Toast> Shown = new List<Toast>();
        public Toast(Context context) { Context = context; }
        public Context Context { get; }
        public virtual string Text { get; private set; }
        public virtual ToastLength Duration { get; set; }
        public virtual View View { get; set; }
        public virtual GravityFlags Gravity { get; private set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context?.GetString(resId), duration);
        public virtual void SetText(string s) => Text = s;
        public virtual void SetText(int resId) => Text = Context?.GetString(resId);
        /// <summary>
        /// The x and y offsets are dropped; only the gravity is kept.
        /// </summary>
        public virtual void SetGravity(GravityFlags gravity, int xOffset, int yOffset) => Gravity = gravity;
        /// <summary>
        /// Show only records the toast in Shown; nothing appears on screen. Cancel does nothing and
        /// leaves the toast in the list, whereas Android hides the toast.
        /// </summary>
        public virtual void Show() { lock (Shown) Shown.Add(this); }
        public virtual void Cancel() { }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(Android.Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Android.Database.DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public interface IFilterable : IJavaObject { Filter Filter { get; } }

    [Register("android/widget/Filter", DoNotGenerateAcw = true)]
    public abstract class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);
        /// <summary>
        /// Filtering and publishing both run synchronously on the calling thread. Android runs
        /// PerformFiltering on a worker thread and PublishResults later on the UI thread.
        /// </summary>
        public void InvokeFilter(Java.Lang.ICharSequence constraint) => PublishResults(constraint, PerformFiltering(constraint));
        public void InvokeFilter(string constraint) => InvokeFilter(constraint == null ? null : new Java.Lang.String(constraint));

        public class FilterResults : Java.Lang.Object
        {
            public int Count { get; set; }
            public Java.Lang.Object Values { get; set; }
        }
    }

    [Register("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<Android.Database.DataSetObserver> observers = new List<Android.Database.DataSetObserver>();
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract int Count { get; }
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual int ViewTypeCount => 1;
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public virtual int GetItemViewType(int position) => 0;
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;
        public virtual void RegisterDataSetObserver(Android.Database.DataSetObserver observer) => observers.Add(observer);
        public virtual void UnregisterDataSetObserver(Android.Database.DataSetObserver observer) => observers.Remove(observer);
        public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToList()) o.OnChanged(); }
        public virtual void NotifyDataSetInvalidated() { foreach (var o in observers.ToList()) o.OnInvalidated(); }
    }

    [Register("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    [Register("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
    public partial class ArrayAdapter : BaseAdapter, IFilterable
    {
        protected readonly List<Java.Lang.Object> items;
        protected readonly Context context;
        protected readonly int resource;
        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, new List<Java.Lang.Object>()) { }
        /// <summary>
        /// The given list is copied, so later changes to the caller's list do not reach the
        /// adapter. Android's ArrayAdapter keeps the list it is given, and changes to that list
        /// show through.
        /// </summary>
        public ArrayAdapter(Context context, int resource, IList<Java.Lang.Object> objects) { this.context = context; this.resource = resource; items = objects?.ToList() ?? new List<Java.Lang.Object>(); }
        public ArrayAdapter(Context context, int resource, Java.Lang.Object[] objects) : this(context, resource, (IList<Java.Lang.Object>)objects) { }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { items = new List<Java.Lang.Object>(); }
        public virtual Context Context => context;
        public override int Count => items.Count;
        public override Java.Lang.Object GetItem(int position) => items[position];
        public override long GetItemId(int position) => position;
        public virtual void Add(Java.Lang.Object @object) { items.Add(@object); NotifyDataSetChanged(); }
        public virtual void AddAll(ICollection<Java.Lang.Object> collection) { items.AddRange(collection); NotifyDataSetChanged(); }
        public virtual void Clear() { items.Clear(); NotifyDataSetChanged(); }
        public virtual void Remove(Java.Lang.Object @object) { items.Remove(@object); NotifyDataSetChanged(); }
        public virtual void Insert(Java.Lang.Object @object, int index) { items.Insert(index, @object); NotifyDataSetChanged(); }
        public virtual int GetPosition(Java.Lang.Object item) => items.IndexOf(item);
        /// <summary>
        /// This always returns null. Android's ArrayAdapter returns a filter that matches items by
        /// the start of their text.
        /// </summary>
        public virtual Filter Filter => null;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The layout resource is ignored and a plain TextView is made or reused. Android
            // inflates the resource given to the constructor and fills the TextView found there.
            var view = convertView as TextView ?? new TextView(context);
            view.Text = items[position]?.ToString();
            return view;
        }
    }

    [Register("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
    public partial class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId) : base(context, textViewResourceId) { }
        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, objects?.Select(Wrap).ToList()) { }
        public ArrayAdapter(Context context, int resource, T[] objects) : this(context, resource, (IList<T>)objects) { }
        /// <summary>
        /// textViewResourceId is dropped. Android uses it to find the TextView inside the inflated
        /// layout.
        /// </summary>
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : this(context, resource, objects) { }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        static Java.Lang.Object Wrap(T item) => item as Java.Lang.Object ?? (item == null ? null : new Android.OS.JavaObjectWrapper(item));
        static T Unwrap(Java.Lang.Object o) => o is T t ? t : o is Android.OS.JavaObjectWrapper w && w.Value is T v ? v : default;
        public new T GetItem(int position) => Unwrap(items[position]);
        public void Add(T @object) => base.Add(Wrap(@object));
        public void AddAll(ICollection<T> collection) => base.AddAll(collection.Select(Wrap).ToList());
        public void Remove(T @object) => base.Remove(items.FirstOrDefault(o => Equals(Unwrap(o), @object)));
        public void Insert(T @object, int index) => base.Insert(Wrap(@object), index);
        public int GetPosition(T item) => items.FindIndex(o => Equals(Unwrap(o), item));
    }

    [Register("android/widget/CursorAdapter", DoNotGenerateAcw = true)]
    public abstract partial class CursorAdapter : BaseAdapter, IFilterable
    {
        /// <summary>
        /// autoRequery and the flags are ignored, and no observer is put on the cursor. Android can
        /// register a content observer on the cursor, depending on these arguments.
        /// </summary>
        protected CursorAdapter(Context context, Android.Database.ICursor c, bool autoRequery) { Context = context; Cursor = c; }
        protected CursorAdapter(Context context, Android.Database.ICursor c, CursorAdapterFlags flags) { Context = context; Cursor = c; }
        protected CursorAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Context Context { get; }
        public virtual Android.Database.ICursor Cursor { get; private set; }
        public override int Count => Cursor?.Count ?? 0;
        public override Java.Lang.Object GetItem(int position) { Cursor?.MoveToPosition(position); return Cursor as Java.Lang.Object; }
        /// <summary>
        /// This returns the position. Android's CursorAdapter reads the row's _id column from the
        /// cursor.
        /// </summary>
        public override long GetItemId(int position) => position;
        public abstract void BindView(View view, Context context, Android.Database.ICursor cursor);
        public abstract View NewView(Context context, Android.Database.ICursor cursor, ViewGroup parent);
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // With no cursor, or a position the cursor cannot move to, this returns convertView,
            // which may be null. Android throws IllegalStateException in these cases.
            if (Cursor == null || !Cursor.MoveToPosition(position)) return convertView;
            var v = convertView ?? NewView(Context, Cursor, parent);
            BindView(v, Context, Cursor);
            return v;
        }
        /// <summary>
        /// This always notifies a change and returns the old cursor. Android returns null without
        /// notifying when the same cursor is passed again, and it calls NotifyDataSetInvalidated
        /// when the new cursor is null.
        /// </summary>
        public virtual Android.Database.ICursor SwapCursor(Android.Database.ICursor newCursor) { var old = Cursor; Cursor = newCursor; NotifyDataSetChanged(); return old; }
        public virtual Filter Filter => null;
    }

    [Flags] public enum CursorAdapterFlags { None = 0, AutoRequery = 1, RegisterContentObserver = 2 }

    [Register("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract partial class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        IOnItemClickListener itemClickListener;
        IOnItemSelectedListener itemSelectedListener;
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;
        public virtual int SelectedItemPosition { get; private set; } = -1;
        public virtual int Count => RawAdapter?.Count ?? 0;
        protected abstract IAdapter RawAdapter { get; }
        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            itemSelectedListener?.OnItemSelected(this, null, position, position);
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, position));
        }
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            itemClickListener?.OnItemClick(this, view, position, id);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return itemClickListener != null || ItemClick != null;
        }
        public bool PerformItemLongClick(View view, int position, long id)
        {
            var args = new ItemLongClickEventArgs(true, this, view, position, id);
            ItemLongClick?.Invoke(this, args);
            return args.Handled;
        }

        public interface IOnItemClickListener : IJavaObject { void OnItemClick(AdapterView parent, View view, int position, long id); }
        public interface IOnItemSelectedListener : IJavaObject { void OnItemSelected(AdapterView parent, View view, int position, long id); void OnNothingSelected(AdapterView parent); }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; }
            public AdapterView Parent { get; }
        }
    }

    [Register("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract partial class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T Adapter { get; set; }
        protected override IAdapter RawAdapter => Adapter;
    }

    [Register("android/widget/AbsListView", DoNotGenerateAcw = true)]
    public abstract partial class AbsListView : AdapterView<IListAdapter>
    {
        IListAdapter adapter;
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override IListAdapter Adapter { get => adapter; set => adapter = value; }
        public virtual ChoiceMode ChoiceMode { get; set; }
        readonly Android.Util.SparseBooleanArray checkedItems = new Android.Util.SparseBooleanArray();
        /// <summary>
        /// The same array is returned whatever the ChoiceMode, and nothing here ever sets entries
        /// in it. Android returns null when ChoiceMode is None.
        /// </summary>
        public virtual Android.Util.SparseBooleanArray CheckedItemPositions => checkedItems;
        /// <summary>
        /// This changes the selection through SetSelection, so selection listeners fire. In Android
        /// this call only scrolls and leaves the selection alone.
        /// </summary>
        public virtual void SmoothScrollToPosition(int position) => SetSelection(position);
    }

    public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }

    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }

    [Register("android/widget/ListView", DoNotGenerateAcw = true)]
    public partial class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual int DividerHeight { get; set; }
    }
}
