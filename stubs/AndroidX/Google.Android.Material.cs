// Stands in for Google's Material Components (Google.Android.Material.*): buttons, floating action
// buttons, app bars, tabs, text fields, snackbars, bottom sheets, navigation views. There is no
// screen: views keep what is set, a shown snackbar or bottom sheet is marked shown until dismissed
// (snackbars shown are kept in Snackbar.Shown for a host, whose user may tap their action), tabs keep
// their order and selection and tell their listeners.
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Button
{
    public class MaterialButton : global::Android.Widget.Button
    {
        public MaterialButton(Context context) : base(context) { }
        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public MaterialButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected MaterialButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Drawable Icon { get; set; }
        public virtual ColorStateList StrokeColor { get; set; }
        public virtual void SetIconResource(int iconResourceId) => Icon = Context?.GetDrawable(iconResourceId);
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    /// <summary>A floating button comes with its icon, as the layouts that hold one give it.</summary>
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) => SetImageDrawable(new global::Android.Graphics.Drawables.GradientDrawable());
        /// <summary>
        /// The attribute set and style are ignored here and only the blank icon is given, unlike
        /// Material, which reads the button's look and icon from them.
        /// </summary>
        public FloatingActionButton(Context context, IAttributeSet attrs) : this(context) { }
        public FloatingActionButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        protected FloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Show and Hide change visibility at once in this stub, where Material animates the button
        /// in or out first.
        /// </summary>
        public virtual void Show() => Visibility = ViewStates.Visible;
        public virtual void Hide() => Visibility = ViewStates.Gone;
    }

    public class ExtendedFloatingActionButton : Google.Android.Material.Button.MaterialButton
    {
        public ExtendedFloatingActionButton(Context context) : base(context) { }
        public ExtendedFloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ExtendedFloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual bool Extended { get; set; } = true;
        public virtual void Extend() => Extended = true;
        public virtual void Shrink() => Extended = false;
        public virtual void Show() => Visibility = ViewStates.Visible;
        public virtual void Hide() => Visibility = ViewStates.Gone;
    }
}

namespace Google.Android.Material.AppBar
{
    public class AppBarLayout : LinearLayout
    {
        readonly List<IOnOffsetChangedListener> _listeners = new List<IOnOffsetChangedListener>();

        public AppBarLayout(Context context) : base(context) { }
        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AppBarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Always 0 in this stub, unlike Material, which sums the heights of the children that
        /// carry scroll flags, so a collapsed bar here reports an offset of 0 as well.
        /// </summary>
        public virtual int TotalScrollRange => 0;
        public virtual bool Expanded { get; private set; } = true;

        /// <summary>Its children get its own layout parameters (with scroll flags), as on Android.</summary>
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

        public virtual void AddOnOffsetChangedListener(IOnOffsetChangedListener listener) => _listeners.Add(listener);
        public virtual void SetExpanded(bool expanded) => SetExpanded(expanded, true);

        /// <summary>Expands or collapses the bar and tells the listeners the new offset.</summary>
        public virtual void SetExpanded(bool expanded, bool animate)
        {
            Expanded = expanded;
            // Listeners are called at once with the new offset and `animate` is ignored; Material
            // reports offsets as the bar lays out or moves.
            foreach (var l in _listeners.ToArray()) l.OnOffsetChanged(this, expanded ? 0 : -TotalScrollRange);
        }

        public interface IOnOffsetChangedListener : IJavaObject
        {
            void OnOffsetChanged(AppBarLayout appBarLayout, int verticalOffset);
        }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public const int ScrollFlagNoScroll = 0;
            public const int ScrollFlagScroll = 1;
            public const int ScrollFlagEnterAlways = 4;
            public const int ScrollFlagEnterAlwaysCollapsed = 8;

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public virtual int ScrollFlags { get; set; }
        }
    }

    public class CollapsingToolbarLayout : FrameLayout
    {
        public CollapsingToolbarLayout(Context context) : base(context) { }
        public CollapsingToolbarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CollapsingToolbarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual string Title { get; set; }
        public virtual bool TitleEnabled { get; set; } = true;
        public virtual int ExpandedTitleColor { get; private set; }
        public virtual void SetExpandedTitleColor(int color) => ExpandedTitleColor = color;
    }
}

namespace Google.Android.Material.Tabs
{
    using View = global::Android.Views.View;

    public class TabLayout : HorizontalScrollView
    {
        readonly List<Tab> _tabs = new List<Tab>();
        readonly List<IOnTabSelectedListener> _listeners = new List<IOnTabSelectedListener>();
        Tab _selected;

        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }


        public virtual bool SmoothScrollingEnabled { get; set; }

        /// <summary>Where the tab indicator is drawn; with updateSelectedText, the tab there is selected too.</summary>
        public virtual void SetScrollPosition(int position, float positionOffset, bool updateSelectedText)
        {
            // With updateSelectedText at offset 0 this selects the tab and calls the selection
            // listeners, unlike Material, which only marks that tab's view as selected.
            if (updateSelectedText && positionOffset == 0) SelectTab(GetTabAt(position));
        }

        public virtual Tab NewTab() => new Tab { Parent = this };
        public virtual Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;
        public virtual void AddTab(Tab tab) => AddTab(tab, _tabs.Count == 0);

        public virtual void AddTab(Tab tab, bool setSelected)
        {
            tab.Parent = this;
            _tabs.Add(tab);
            if (setSelected) SelectTab(tab);
        }

        public virtual void RemoveAllTabs()
        {
            _tabs.Clear();
            _selected = null;
        }

        public virtual void AddOnTabSelectedListener(IOnTabSelectedListener listener) => _listeners.Add(listener);
        public virtual void RemoveOnTabSelectedListener(IOnTabSelectedListener listener) => _listeners.Remove(listener);
        /// <summary>
        /// Both colour setters do nothing in this stub, unlike Material, which recolours the
        /// indicator and tab texts.
        /// </summary>
        public virtual void SetSelectedTabIndicatorColor(int color) { }
        public virtual void SetTabTextColors(int normalColor, int selectedColor) { }

        /// <summary>Fills the tabs from the pager's pages and keeps the selection on its current page.</summary>
        public virtual void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager viewPager)
        {
            // Tabs and pager stay unlinked here: choosing a tab does not change the pager's page,
            // and paging does not select a tab, unlike Material, which wires both ways.
            RemoveAllTabs();
            var adapter = viewPager?.Adapter;
            if (adapter == null) return;
            for (var i = 0; i < adapter.Count; i++) AddTab(NewTab().SetText(adapter.GetPageTitleFormatted(i)?.ToString()), i == viewPager.CurrentItem);
        }

        /// <summary>Selects the tab and tells the listeners and handlers.</summary>
        public virtual void SelectTab(Tab tab)
        {
            var previous = _selected;
            if (previous == tab)
            {
                if (tab == null) return;
                foreach (var l in _listeners.ToArray()) l.OnTabReselected(tab);
                return;
            }
            _selected = tab;
            if (previous != null)
            {
                foreach (var l in _listeners.ToArray()) l.OnTabUnselected(previous);
            }
            if (tab == null) return;
            foreach (var l in _listeners.ToArray()) l.OnTabSelected(tab);
        }

        public class Tab : Java.Lang.Object
        {
            internal TabLayout Parent;
            public virtual string Text { get; set; }
            public virtual Drawable Icon { get; set; }
            public virtual View CustomView { get; set; }
            public virtual Java.Lang.Object Tag { get; set; }
            public virtual string ContentDescription { get; set; }
            public virtual int Position => Parent?._tabs.IndexOf(this) ?? -1;
            public virtual bool IsSelected => Parent?._selected == this;
            public virtual Tab SetText(string text) { Text = text; return this; }
            public virtual Tab SetText(int resId) => SetText(Parent?.Context?.GetString(resId));
            public virtual Tab SetIcon(Drawable icon) { Icon = icon; return this; }
            public virtual Tab SetIcon(int resId) => SetIcon(Parent?.Context?.GetDrawable(resId));
            public virtual Tab SetCustomView(View view) { CustomView = view; return this; }
            /// <summary>
            /// The layout id is ignored and no view is inflated, unlike Material, which inflates
            /// the layout as the tab's custom view.
            /// </summary>
            public virtual Tab SetCustomView(int layoutResId) => this;
            public virtual Tab SetTag(Java.Lang.Object tag) { Tag = tag; return this; }
            public virtual void Select() => Parent?.SelectTab(this);
        }

        public interface IOnTabSelectedListener : IJavaObject
        {
            void OnTabReselected(Tab tab);
            void OnTabSelected(Tab tab);
            void OnTabUnselected(Tab tab);
        }
    }
}

namespace Google.Android.Material.TextField
{
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { }
        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual string Hint { get; set; }
        public virtual string Error { get; set; }
        public virtual ColorStateList PlaceholderTextColor { get; set; }
        public virtual global::Android.Graphics.Typeface Typeface { get; set; }
        public virtual void SetBoxStrokeColorStateList(ColorStateList boxStrokeColorStateList) => BoxStrokeColorStateList = boxStrokeColorStateList;

        /// <summary>The field's edit text: its first EditText child, made and added on first use when it has none.</summary>
        public virtual EditText EditText
        {
            get
            {
                for (var i = 0; i < ChildCount; i++)
                    if (GetChildAt(i) is EditText child) return child;
                // Material returns null when the layout has no edit text; this stub makes and adds
                // one instead.
                var editText = new TextInputEditText(Context);
                AddView(editText);
                return editText;
            }
        }
        public virtual ColorStateList HintTextColor { get; set; }
        public virtual ColorStateList DefaultHintTextColor { get; set; }
        public virtual ColorStateList BoxStrokeColorStateList { get; set; }
    }

    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context) { }
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected TextInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Google.Android.Material.TextView
{
    public class MaterialTextView : global::Android.Widget.TextView
    {
        public MaterialTextView(Context context) : base(context) { }
        public MaterialTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected MaterialTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Google.Android.Material.Card
{
    public class MaterialCardView : AndroidX.CardView.Widget.CardView
    {
        public MaterialCardView(Context context) : base(context) { }
        public MaterialCardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected MaterialCardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual int StrokeWidth { get; set; }
        public virtual int StrokeColor { get; set; }
    }
}

namespace Google.Android.Material.Snackbar
{
    using View = global::Android.Views.View;

    public abstract class BaseTransientBottomBar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        public abstract class BaseCallback : Java.Lang.Object
        {
            public const int DismissEventAction = 1;
            public const int DismissEventManual = 3;
        }
    }

    /// <summary>A message bar: it keeps its text, action and duration, is shown until dismissed, and tells its callbacks.</summary>
    public class Snackbar : BaseTransientBottomBar
    {
        /// <summary>The snackbars shown, in order; a host may read them.</summary>
        public static readonly List<Snackbar> Shown = new List<Snackbar>();
        readonly List<Callback> _callbacks = new List<Callback>();
        View.IOnClickListener _actionListener;
        Action<View> _actionHandler;

        Snackbar(View view, string text, int duration)
        {
            // The given view only lends its context; the bar's own view is a new frame that is
            // attached to no parent, unlike Material, which places it in a parent found from the
            // given view.
            View = new FrameLayout(view.Context);
            Text = text;
            Duration = duration;
        }

        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);
        /// <summary>
        /// The context argument is ignored in this stub, where Material uses it for the bar.
        /// </summary>
        public static Snackbar Make(Context context, View view, string text, int duration) => new Snackbar(view, text, duration);
        public static Snackbar Make(View view, int resId, int duration) => new Snackbar(view, view.Context.GetString(resId), duration);

        public virtual View View { get; }
        public virtual string Text { get; private set; }
        public virtual string ActionText { get; private set; }
        public virtual int Duration { get; set; }
        public virtual bool IsShown { get; private set; }

        public virtual Snackbar SetText(string message) { Text = message; return this; }
        public virtual Snackbar SetDuration(int duration) { Duration = duration; return this; }
        /// <summary>
        /// The colour is ignored in this stub, unlike Material, which colours the message text.
        /// </summary>
        public virtual Snackbar SetTextColor(int color) => this;

        public virtual Snackbar SetAction(string text, View.IOnClickListener listener)
        {
            ActionText = text;
            _actionListener = listener;
            _actionHandler = null;
            return this;
        }

        public virtual Snackbar SetAction(string text, Action<View> clickHandler)
        {
            ActionText = text;
            _actionHandler = clickHandler;
            _actionListener = null;
            return this;
        }

        public virtual Snackbar AddCallback(Callback callback) { _callbacks.Add(callback); return this; }
        public virtual Snackbar RemoveCallback(Callback callback) { _callbacks.Remove(callback); return this; }

        /// <summary>
        /// A shown bar stays shown until dismissed: the duration never runs out here, unlike
        /// Material, where a bar that is not indefinite is dismissed after it elapses.
        /// </summary>
        public virtual void Show()
        {
            if (IsShown) return;
            IsShown = true;
            lock (Shown) Shown.Add(this);
        }

        public virtual void Dismiss() => DismissWith(BaseCallback.DismissEventManual);

        /// <summary>A tap on the action, as a user gives it: its listener runs, then the bar is dismissed.</summary>
        public virtual void PerformAction()
        {
            _actionListener?.OnClick(View);
            _actionHandler?.Invoke(View);
            DismissWith(BaseCallback.DismissEventAction);
        }

        void DismissWith(int dismissEvent)
        {
            if (!IsShown) return;
            IsShown = false;
            foreach (var c in _callbacks.ToArray()) c.OnDismissed(this, dismissEvent);
        }

        public class Callback : BaseCallback
        {
            public Callback() { }
            protected Callback(IntPtr javaReference, JniHandleOwnership transfer) { }
            public virtual void OnDismissed(Snackbar transientBottomBar, int @event) { }
        }
    }
}

namespace Google.Android.Material.BottomSheet
{
    using View = global::Android.Views.View;

    public class BottomSheetBehavior : AndroidX.CoordinatorLayout.Widget.CoordinatorLayout.Behavior
    {
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;

        /// <summary>
        /// Any view gets a behaviour here, unlike Material, where From throws when the view's
        /// CoordinatorLayout layout parameters hold no BottomSheetBehavior.
        /// </summary>
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> Behaviors = new();

        public BottomSheetBehavior() { }
        public BottomSheetBehavior(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>The behaviour of the view, the same one on every call.</summary>
        public static BottomSheetBehavior From(View view) => Behaviors.GetValue(view, _ => new BottomSheetBehavior());

        /// <summary>
        /// Setting the state only stores it in this stub, with no settling or movement of the
        /// sheet.
        /// </summary>
        public virtual int State { get; set; } = StateCollapsed;
        public virtual bool Draggable { get; set; } = true;
    }

    public class BottomSheetDialog : AndroidX.AppCompat.App.AppCompatDialog
    {
        BottomSheetBehavior _behavior;

        public BottomSheetDialog(Context context) : base(context) { }
        public BottomSheetDialog(Context context, int theme) : base(context, theme) { }
        protected BottomSheetDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual BottomSheetBehavior Behavior => _behavior ??= new BottomSheetBehavior();
    }

    public class BottomSheetDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment
    {
        public BottomSheetDialogFragment() { }
        protected BottomSheetDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override global::Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new BottomSheetDialog(Context, Theme);
    }
}

namespace Google.Android.Material.Navigation
{
    public class NavigationView : FrameLayout
    {
        public NavigationView(Context context) : base(context) { }
        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected NavigationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        IMenu _menu;
        public virtual IMenu Menu => _menu ??= new Menu(Context);
    }
}

namespace Google.Android.Material.Navigation
{
    /// <summary>A bar of menu items; setting the selected item raises ItemSelected with that item.</summary>
    public abstract class NavigationBarView : FrameLayout
    {
        IMenu _menu;
        int _selectedItemId;

        protected NavigationBarView(Context context) : base(context) { }
        protected NavigationBarView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected NavigationBarView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public virtual IMenu Menu => _menu ??= new Menu(Context);

        public virtual int SelectedItemId
        {
            get => _selectedItemId;
            set
            {
                var item = Menu.FindItem(value);
                if (item == null) return;
                // The id is kept and the event is raised with Handled true whatever the handlers
                // do, unlike Material, which keeps the old selection when the selection listener
                // declines the item.
                _selectedItemId = value;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(true, item));
            }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }
}

namespace Google.Android.Material.BottomNavigation
{
    public class BottomNavigationView : Google.Android.Material.Navigation.NavigationBarView
    {
        public BottomNavigationView(Context context) : base(context) { }
        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected BottomNavigationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

// Namespaces the app imports without naming a type of them.
namespace Google.Android.Material.Behavior { internal static class NamespaceMarker { } }
namespace Google.Android.Material.Transition { internal static class NamespaceMarker { } }
namespace Google.Android.Material.Dialog { internal static class NamespaceMarker { } }
namespace Google.Android.Material.BottomAppBar { internal static class NamespaceMarker { } }
