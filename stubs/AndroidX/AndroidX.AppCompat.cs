// Stands in for AndroidX AppCompat (AndroidX.AppCompat.App, .Widget, .View, .View.Menu,
// .Content.Res, and its Resource ids): the app-compat activity with its support action bar, the
// drawer toggle, the toolbar, search view and compat widgets. There is no screen: views keep what
// is set, the search view raises its query events when its query is set, and the action bar keeps
// its title and options.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    using View = Android.Views.View;
    using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

    public class AppCompatActivity : global::AndroidX.Fragment.App.FragmentActivity
    {
        ActionBar _actionBar;

        public AppCompatActivity() { }
        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The action bar; it stands for the toolbar once one is set.</summary>
        public virtual ActionBar SupportActionBar => _actionBar ??= new ActionBar();

        public virtual void SetSupportActionBar(Toolbar toolbar) => _actionBar = new ActionBar(toolbar);

        /// <summary>The app reads a top-bar item's action view as a search box (its search items) or as a view holding
        /// views (its counters): a search box serves both.</summary>
        protected override View TopBarActionView() => new global::AndroidX.AppCompat.Widget.SearchView(this);

        /// <summary>What the drawer toggle reads of the activity: the theme's up indicator (none here).</summary>
        public virtual ActionBarDrawerToggle.IDelegate DrawerToggleDelegate { get; } = new ActionBarDrawerToggle.ThemeDelegate();
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
        public AppCompatDialog(Context context, int theme) : base(context, theme) { }
        protected AppCompatDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class AppCompatDialogFragment : global::AndroidX.Fragment.App.DialogFragment
    {
        public AppCompatDialogFragment() { }
        protected AppCompatDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState) => new AppCompatDialog(Context, Theme);
    }

    public class ActionBar : Java.Lang.Object
    {
        public const int DisplayShowHome = 2;
        public const int DisplayHomeAsUp = 4;
        public const int DisplayShowTitle = 8;
        public const int DisplayShowCustom = 16;

        readonly Toolbar _toolbar;
        string _title;

        public ActionBar() { IsShowing = true; DisplayOptions = DisplayShowHome | DisplayShowTitle; }
        internal ActionBar(Toolbar toolbar) : this() { _toolbar = toolbar; }

        public virtual string Title
        {
            get => _toolbar != null ? _toolbar.Title : _title;
            set { if (_toolbar != null) _toolbar.Title = value; else _title = value; }
        }

        /// <summary>
        /// Kept only on the action bar, even with a toolbar; AppCompat's toolbar action bar also
        /// shows the subtitle on the toolbar.
        /// </summary>
        public virtual string Subtitle { get; set; }
        public virtual bool IsShowing { get; private set; }
        public virtual int DisplayOptions { get; set; }
        public virtual View CustomView { get; private set; }
        public virtual Drawable HomeAsUpIndicator { get; private set; }
        public virtual int HomeAsUpIndicatorRes { get; private set; }
        public virtual Drawable BackgroundDrawable { get; private set; }
        public virtual bool HomeButtonEnabled { get; private set; }

        public virtual void Show() => IsShowing = true;
        /// <summary>
        /// Only the flag changes; with a toolbar, AppCompat's action bar also hides the toolbar
        /// view.
        /// </summary>
        public virtual void Hide() => IsShowing = false;
        public virtual void SetHomeAsUpIndicator(int resId) { HomeAsUpIndicatorRes = resId; HomeAsUpIndicator = null; }
        public virtual void SetHomeAsUpIndicator(Drawable indicator) { HomeAsUpIndicator = indicator; HomeAsUpIndicatorRes = 0; }
        public virtual void SetBackgroundDrawable(Drawable d) => BackgroundDrawable = d;
        public virtual void SetHomeButtonEnabled(bool enabled) => HomeButtonEnabled = enabled;
        public virtual void SetDisplayOptions(int options, int mask)
        {
            DisplayOptions = (DisplayOptions & ~mask) | (options & mask);
            // As AppCompat does for a toolbar: the up arrow (the indicator set, else the theme's) is its navigation icon while shown.
            if (_toolbar != null && (mask & DisplayHomeAsUp) != 0)
                _toolbar.NavigationIcon = (DisplayOptions & DisplayHomeAsUp) != 0 ? HomeAsUpIndicator ?? new global::AndroidX.AppCompat.Graphics.Drawable.DrawerArrowDrawable(null) : null;
        }
        public virtual void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => SetDisplayOptions(showHomeAsUp ? DisplayHomeAsUp : 0, DisplayHomeAsUp);
        public virtual void SetDisplayShowHomeEnabled(bool showHome) => SetDisplayOptions(showHome ? DisplayShowHome : 0, DisplayShowHome);
        public virtual void SetDisplayShowTitleEnabled(bool showTitle) => SetDisplayOptions(showTitle ? DisplayShowTitle : 0, DisplayShowTitle);
        public virtual void SetDisplayShowCustomEnabled(bool showCustom) => SetDisplayOptions(showCustom ? DisplayShowCustom : 0, DisplayShowCustom);
        public virtual void SetCustomView(View view) => CustomView = view;
        public virtual void SetCustomView(View view, LayoutParams layoutParams) { view.LayoutParameters = layoutParams; CustomView = view; }

        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    /// <summary>Ties the drawer to the toolbar's home button; it keeps whether the drawer is shown open.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, global::AndroidX.DrawerLayout.Widget.DrawerLayout.IDrawerListener
    {
        /// <summary>
        /// Both constructors ignore their arguments: the toolbar's navigation button is not wired
        /// to open or close the drawer, as AppCompat's toggle wires it.
        /// </summary>
        public ActionBarDrawerToggle(Android.App.Activity activity, global::AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes) { }
        public ActionBarDrawerToggle(Android.App.Activity activity, global::AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes) { }
        protected ActionBarDrawerToggle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual bool DrawerIndicatorEnabled { get; set; } = true;
        public virtual View.IOnClickListener ToolbarNavigationClickListener { get; set; }
        public virtual global::AndroidX.AppCompat.Graphics.Drawable.DrawerArrowDrawable DrawerArrowDrawable { get; set; } = new global::AndroidX.AppCompat.Graphics.Drawable.DrawerArrowDrawable(null);
        public virtual Drawable HomeAsUpIndicator { get; private set; }
        public virtual void SetHomeAsUpIndicator(Drawable indicator) => HomeAsUpIndicator = indicator;

        public interface IDelegate
        {
            Drawable ThemeUpIndicator { get; }
        }

        internal class ThemeDelegate : Java.Lang.Object, IDelegate
        {
            /// <summary>The theme's up arrow, a new drawable each time as Android's is.</summary>
            public Drawable ThemeUpIndicator => new global::AndroidX.AppCompat.Graphics.Drawable.DrawerArrowDrawable(null);
        }
        /// <summary>
        /// These bodies do nothing. AppCompat's SyncState shows the drawer arrow as the home
        /// indicator. Its OnOptionsItemSelected toggles the drawer for the home item and returns
        /// true. Its drawer callbacks turn the arrow. Here no item is handled and the arrow never
        /// moves.
        /// </summary>
        public virtual void SyncState() { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnDrawerOpened(View drawerView) { }
        public virtual void OnDrawerClosed(View drawerView) { }
        public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged(int newState) { }
    }
}

namespace AndroidX.AppCompat.Widget
{
    using View = Android.Views.View;

    /// <summary>A toolbar stands in the app bar layout its activity's layout gives it.</summary>
    public class Toolbar : ViewGroup
    {
        /// <summary>
        /// Each new toolbar is put into a fresh app bar layout, so its Parent is never null;
        /// Android's toolbar has no parent until a layout adds it. The attribute set is ignored.
        /// </summary>
        public Toolbar(Context context) : base(context) => new global::Google.Android.Material.AppBar.AppBarLayout(context).AddView(this);
        public Toolbar(Context context, IAttributeSet attrs) : this(context) { }
        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual string Title { get; set; }
        public virtual string Subtitle { get; set; }
        public virtual Drawable NavigationIcon { get; set; }
        public virtual int TitleTextColor { get; private set; }
        public virtual int SubtitleTextColor { get; private set; }
        public virtual void SetTitleTextColor(int color) => TitleTextColor = color;
        public virtual void SetSubtitleTextColor(int color) => SubtitleTextColor = color;
    }

    public class SearchView : LinearLayout
    {
        IOnQueryTextListener _queryListener;
        IOnCloseListener _closeListener;
        View.IOnClickListener _searchClickListener;

        public SearchView(Context context) : base(context) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SearchView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected SearchView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public virtual string Query { get; private set; } = string.Empty;
        public virtual string QueryHint { get; set; }
        /// <summary>
        /// Setting it only stores the flag: AppCompat's expands or collapses the box, and on
        /// expanding calls the search click listener.
        /// </summary>
        public virtual bool Iconified { get; set; } = true;
        public virtual bool IconifiedByDefault { get; private set; } = true;
        public virtual int MaxWidth { get; set; }
        public virtual Java.Lang.Object SearchableInfo { get; private set; }
        public virtual void SetSearchableInfo(Java.Lang.Object searchable) => SearchableInfo = searchable;
        public virtual void OnActionViewCollapsed() { SetQuery(string.Empty, false); Iconified = true; }

        public virtual void SetIconifiedByDefault(bool iconified) => IconifiedByDefault = iconified;
        public virtual void SetOnQueryTextListener(IOnQueryTextListener listener) => _queryListener = listener;
        /// <summary>Whether the app listens to what is typed in it; a host types in such a box.</summary>
        public bool HasQueryListener => _queryListener != null;
        /// <summary>
        /// The close and search click listeners are stored but never called in this stub.
        /// </summary>
        public virtual void SetOnCloseListener(IOnCloseListener listener) => _closeListener = listener;
        public virtual void SetOnSearchClickListener(View.IOnClickListener listener) => _searchClickListener = listener;

        /// <summary>Sets the query and tells the listener and handlers; with submit, submits it too.</summary>
        public virtual void SetQuery(string query, bool submit)
        {
            Query = query ?? string.Empty;
            // Both calls happen on every SetQuery, even when the text is unchanged; AppCompat's
            // calls OnQueryTextChange only when the text differs from the last one.
            var handled = _queryListener?.OnQueryTextChange(Query) ?? false;
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(handled, Query));
            if (!submit) return;
            // Submits even an empty or blank query; AppCompat's submits only a query with
            // non-space characters.
            handled = _queryListener?.OnQueryTextSubmit(Query) ?? false;
            QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(handled, Query));
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; }
            public bool Handled { get; set; }
            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; NewText = query; }
            public bool Handled { get; set; }
            public string NewText { get; }
            public string Query => NewText;
        }

        public interface IOnQueryTextListener : IJavaObject
        {
            bool OnQueryTextChange(string newText);
            bool OnQueryTextSubmit(string query);
        }

        public interface IOnCloseListener : IJavaObject
        {
            bool OnClose();
        }
    }

    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context) { }
        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatCheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AppCompatCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context) { }
        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context) { }
        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AppCompatImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ActionMenuView : LinearLayout
    {
        public ActionMenuView(Context context) : base(context) { }
        public ActionMenuView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ActionMenuView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace AndroidX.AppCompat.View.Menu
{
    public class ActionMenuItemView : Android.Widget.TextView
    {
        public ActionMenuItemView(Context context) : base(context) { }
        public ActionMenuItemView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ActionMenuItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

// Namespaces the app imports without naming a type of them.
namespace AndroidX.AppCompat.Content.Res { internal static class NamespaceMarker { } }
namespace AndroidX.AppCompat.View { internal static class NamespaceMarker { } }

namespace AndroidX.AppCompat
{
    /// <summary>The ids AppCompat's own layouts give their views, each a distinct int.</summary>
    public partial class Resource
    {
        public partial class Id
        {
            public const int search_close_btn = 0x7e0a0001;
            public const int search_mag_icon = 0x7e0a0002;
            public const int search_src_text = 0x7e0a0003;
            public const int search_voice_btn = 0x7e0a0004;
        }
    }
}

namespace AndroidX.AppCompat.Graphics.Drawable
{
    /// <summary>The drawer toggle's arrow; it keeps its colour.</summary>
    public class DrawerArrowDrawable : Android.Graphics.Drawables.Drawable
    {
        public DrawerArrowDrawable(Context context) { }
        public virtual int Color { get; set; }
    }
}
