// Stands in for AndroidX Fragment (AndroidX.Fragment.App): fragments, dialog fragments, the activity
// that hosts them, the fragment manager with its transactions and back stack, and pager adapters.
// There is no screen: a committed transaction records which fragments are added under which tag and
// container, and the back stack keeps its entries; as on Android, a fragment added is taken through
// its life cycle (attached, created, its view made, started, resumed) and one removed back out (the
// life cycle of its view, ViewLifecycleOwner's, ends with the view), a child fragment no further than
// its parent, after it on the way up and before it on the way down; once a transaction or a pop ends,
// the host rebuilds the top-bar menu its menu providers invalidated; a pager adapter adds the fragment
// of each page the pager makes.
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    using Activity = Android.App.Activity;
    using Dialog = Android.App.Dialog;
    using View = Android.Views.View;

    public class Fragment : Java.Lang.Object, global::AndroidX.Lifecycle.ILifecycleOwner
    {
        FragmentManager _childFragmentManager;

        public Fragment() { }
        public Fragment(int contentLayoutId) { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>Makes the fragment of the class named, found by its full name among the loaded types.</summary>
        public static Fragment Instantiate(Context context, string fname) => Instantiate(context, fname, null);

        public static Fragment Instantiate(Context context, string fname, Bundle args)
        {
            var type = Type.GetType(fname) ?? AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(fname, false)).FirstOrDefault(t => t != null)
                ?? throw new InstantiationException($"Unable to instantiate fragment {fname}: no such class");
            var fragment = (Fragment)Activator.CreateInstance(type);
            if (args != null) fragment.Arguments = args;
            return fragment;
        }

        public class InstantiationException : Exception
        {
            public InstantiationException(string message) : base(message) { }
        }

        public virtual FragmentActivity Activity => Host;
        internal FragmentActivity Host { get; set; }
        public virtual Context Context => Host;
        public virtual View View { get; internal set; }
        public virtual Bundle Arguments { get; set; }
        public virtual FragmentManager FragmentManager { get; internal set; }
        public virtual FragmentManager ParentFragmentManager => FragmentManager;
        public virtual FragmentManager ChildFragmentManager => _childFragmentManager ??= new FragmentManager { Host = Host, Parent = this };
        public virtual string Tag { get; internal set; }
        public virtual int Id { get; internal set; }
        public virtual bool IsAdded { get; internal set; }
        public virtual bool IsDetached { get; internal set; }
        public virtual bool IsRemoving { get; internal set; }
        public virtual bool IsHidden { get; internal set; }
        /// <summary>How far along its life cycle the fragment is: 0 (not created) up to Resumed.</summary>
        internal int State { get; set; }
        internal const int Created = 1, ViewCreated = 2, Started = 3, Resumed = 4;
        public virtual bool IsVisible => IsAdded && !IsHidden && View != null;
        public virtual bool UserVisibleHint { get; set; } = true;
        public virtual Resources Resources => RequireContext().Resources;
        public virtual global::AndroidX.Lifecycle.Lifecycle Lifecycle { get; } = new global::AndroidX.Lifecycle.Lifecycle();
        ViewOwner _viewLifecycleOwner;
        /// <summary>The life cycle of the fragment's view: destroyed with the view, a new one for the next view.</summary>
        public virtual global::AndroidX.Lifecycle.ILifecycleOwner ViewLifecycleOwner => _viewLifecycleOwner ??= new ViewOwner();

        internal void DestroyViewLifecycle()
        {
            _viewLifecycleOwner?.Lifecycle.Destroy();
            _viewLifecycleOwner = null;
        }

        sealed class ViewOwner : global::AndroidX.Lifecycle.ILifecycleOwner
        {
            public global::AndroidX.Lifecycle.Lifecycle Lifecycle { get; } = new global::AndroidX.Lifecycle.Lifecycle();
        }
        public LayoutInflater LayoutInflater => LayoutInflater.From(RequireContext());

        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to an activity.");
        public Context RequireContext() => Context ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to a context.");

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public virtual void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => RequireActivity().StartActivityForResult(intent, requestCode);
        public void RequestPermissions(string[] permissions, int requestCode) { }

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {

        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Dialog Dialog { get; private set; }
        public virtual bool Cancelable { get; set; } = true;
        public virtual int Theme { get; private set; }
        public virtual void SetStyle(int style, int theme) => Theme = theme;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext(), Theme);

        /// <summary>Adds the fragment under the tag and makes its dialog.</summary>
        public virtual void Show(FragmentManager manager, string tag)
        {
            Host ??= manager.Host ?? manager.Parent?.Host;
            Dialog ??= OnCreateDialog(null);
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual int Show(FragmentTransaction transaction, string tag) => transaction.Add(this, tag).Commit();

        public virtual void Dismiss()
        {
            FragmentManager?.BeginTransaction().Remove(this).Commit();
            var dialog = Dialog;
            Dialog = null;
            if (dialog != null) OnDismiss(dialog);
        }

        public virtual void OnCancel(IDialogInterface dialog) { }
        public virtual void OnDismiss(IDialogInterface dialog) { }
    }

    public class FragmentActivity : global::AndroidX.Activity.ComponentActivity
    {
        FragmentManager _manager;

        public FragmentActivity() { }
        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual FragmentManager SupportFragmentManager => _manager ??= new FragmentManager { Host = this };
        public virtual global::AndroidX.Loader.App.LoaderManager SupportLoaderManager => global::AndroidX.Loader.App.LoaderManager.GetInstance(this);
    }

    /// <summary>Keeps the fragments added to its host and the entries of its back stack.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        internal readonly List<Fragment> Added = new List<Fragment>();
        internal readonly List<BackStackRecord> BackStack = new List<BackStackRecord>();
        internal FragmentActivity Host;
        internal Fragment Parent;

        public virtual IList<Fragment> Fragments => Added.ToList();
        public virtual int BackStackEntryCount => BackStack.Count;
        public virtual bool IsDestroyed => false;

        public virtual FragmentTransaction BeginTransaction() => new BackStackRecord(this);
        public virtual bool ExecutePendingTransactions() => false;
        public virtual Fragment FindFragmentByTag(string tag) => Added.LastOrDefault(f => f.Tag == tag);
        public virtual Fragment FindFragmentById(int id) => Added.LastOrDefault(f => f.Id == id);
        public virtual IBackStackEntry GetBackStackEntryAt(int index) => BackStack[index];


        public virtual void PopBackStack() => PopBackStackImmediate();
        public virtual void PopBackStack(string name, int flags) => PopBackStackImmediate(name, flags);
        public virtual void PopBackStack(int id, int flags) => PopBackStackImmediate(id, flags);

        public virtual bool PopBackStackImmediate()
        {
            if (BackStack.Count == 0) return false;
            Pop(BackStack.Count - 1);
            return true;
        }

        /// <summary>Pops back to the entry of that name; with PopBackStackInclusive the entry goes too.</summary>
        public virtual bool PopBackStackImmediate(string name, int flags)
        {
            var index = name == null ? (flags & PopBackStackInclusive) != 0 ? 0 : BackStack.Count
                : BackStack.FindLastIndex(e => e.Name == name);
            if (index < 0) return false;
            if (name != null && (flags & PopBackStackInclusive) == 0) index++;
            if (index >= BackStack.Count) return false;
            Pop(index);
            return true;
        }

        public virtual bool PopBackStackImmediate(int id, int flags)
        {
            var index = BackStack.FindIndex(e => e.Id == id);
            if (index < 0) return false;
            if ((flags & PopBackStackInclusive) == 0) index++;
            if (index >= BackStack.Count) return false;
            Pop(index);
            return true;
        }

        void Pop(int from) => Execute(() =>
        {
            for (var i = BackStack.Count - 1; i >= from; i--)
            {
                BackStack[i].Reverse();
                BackStack.RemoveAt(i);
            }
        });

        /// <summary>
        /// Runs a transaction's steps; once the outermost ends, the host rebuilds the top-bar menu its
        /// screens' menu providers invalidated, as Android does on its next frame, after they started.
        /// </summary>
        internal void Execute(Action steps)
        {
            var host = Host ?? Parent?.Host;
            if (host == null) { steps(); return; }
            host.RunningTransactions++;
            try { steps(); }
            finally { if (--host.RunningTransactions == 0) host.RebuildInvalidatedMenu(); }
        }

        internal void Committed(BackStackRecord record)
        {
            if (!record.AddToBackStackRequested) return;
            record.Id = BackStack.Count;
            BackStack.Add(record);
        }

        /// <summary>
        /// Adds the fragment and, as Android does, takes it through its life cycle up to resumed, a
        /// child fragment no further than its parent is.
        /// </summary>
        internal void Attach(Fragment fragment, int containerId, string tag)
        {
            if (tag != null) fragment.Tag = tag;
            if (containerId != 0) fragment.Id = containerId;
            fragment.FragmentManager = this;
            fragment.Host = Host ?? Parent?.Host;
            fragment.IsAdded = true;
            fragment.IsRemoving = false;
            if (Added.Contains(fragment)) return;
            Added.Add(fragment);
            MoveTo(fragment, Parent?.State ?? Fragment.Resumed);
        }

        /// <summary>
        /// Takes the fragment up or down its life cycle to the state, as Android does: up, it is
        /// attached and created, its view is made and handed back to it, then it starts and resumes,
        /// its children following each step; down, its children go first, then it pauses, stops,
        /// its view is destroyed (and the life cycle of its view, ViewLifecycleOwner's, ends) and
        /// it is destroyed.
        /// </summary>
        static void MoveTo(Fragment fragment, int state) => Run(fragment, () =>
        {
            if (fragment.State < Fragment.Created && state >= Fragment.Created)
            {
                fragment.OnAttach(fragment.Host);
                fragment.OnCreate(null);
                Reach(fragment, Fragment.Created);
            }
            if (fragment.State < Fragment.ViewCreated && state >= Fragment.ViewCreated)
            {
                fragment.View = fragment.OnCreateView(LayoutInflater.From(fragment.Host), null, null);
                if (fragment.View != null) fragment.OnViewCreated(fragment.View, null);
                fragment.OnActivityCreated(null);
                Reach(fragment, Fragment.ViewCreated);
            }
            if (fragment.State < Fragment.Started && state >= Fragment.Started) { fragment.OnStart(); Reach(fragment, Fragment.Started); }
            if (fragment.State < Fragment.Resumed && state >= Fragment.Resumed) { fragment.OnResume(); Reach(fragment, Fragment.Resumed); }
            if (fragment.State >= Fragment.Resumed && state < Fragment.Resumed) { Reach(fragment, Fragment.Started); fragment.OnPause(); }
            if (fragment.State >= Fragment.Started && state < Fragment.Started) { Reach(fragment, Fragment.ViewCreated); fragment.OnStop(); }
            if (fragment.State >= Fragment.ViewCreated && state < Fragment.ViewCreated)
            {
                Reach(fragment, Fragment.Created);
                fragment.DestroyViewLifecycle();
                fragment.OnDestroyView();
                fragment.View = null;
            }
            if (fragment.State >= Fragment.Created && state < Fragment.Created) { Reach(fragment, 0); fragment.OnDestroy(); }
        });

        /// <summary>The fragment is at the state, and its children go there too.</summary>
        static void Reach(Fragment fragment, int state)
        {
            fragment.State = state;
            foreach (var child in fragment.ChildFragmentManager.Added.ToList()) MoveTo(child, state);
        }

        /// <summary>
        /// Runs a fragment's life-cycle step. Where Android would stop the app, the failure is
        /// written to the standard error (whole with ELTARIA_LOG_ERRORS) and the transaction goes on.
        /// </summary>
        static void Run(Fragment fragment, Action steps)
        {
            try
            {
                steps();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"android: {fragment.GetType().Name} failed: "
                    + (string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("ELTARIA_LOG_ERRORS")) ? $"{e.GetType().Name}: {e.Message}" : e.ToString()));
            }
        }

        /// <summary>Takes the fragment off, its view destroyed (it is destroyed when it leaves the back stack too).</summary>
        internal void Detach(Fragment fragment, bool destroy = true)
        {
            fragment.IsAdded = false;
            if (!Added.Remove(fragment)) return;
            MoveTo(fragment, destroy ? 0 : Fragment.Created);
        }

        public const int PopBackStackInclusive = 1;

        public interface IBackStackEntry : IJavaObject
        {
            int Id { get; }
            string Name { get; }
        }
    }

    public abstract class FragmentTransaction : Java.Lang.Object
    {

        public abstract FragmentTransaction Add(Fragment fragment, string tag);
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Add(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment);
        public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag);
        public abstract FragmentTransaction Remove(Fragment fragment);
        public abstract FragmentTransaction Hide(Fragment fragment);
        public abstract FragmentTransaction Show(Fragment fragment);
        public abstract FragmentTransaction Detach(Fragment fragment);
        public abstract FragmentTransaction Attach(Fragment fragment);
        public abstract FragmentTransaction AddToBackStack(string name);
        public abstract FragmentTransaction SetCustomAnimations(int enter, int exit);
        public abstract FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit);
        public abstract int Commit();
        public abstract int CommitAllowingStateLoss();
    }

    /// <summary>A transaction that, on commit, applies its steps to its manager and can reverse them when popped.</summary>
    internal sealed class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
    {
        readonly FragmentManager _manager;
        readonly List<Action> _apply = new List<Action>();
        readonly List<Action> _reverse = new List<Action>();
        bool _committed;

        public BackStackRecord(FragmentManager manager) { _manager = manager; }

        public int Id { get; set; } = -1;
        public string Name { get; private set; }
        public bool AddToBackStackRequested { get; private set; }

        FragmentTransaction Step(Action apply, Action reverse)
        {
            _apply.Add(apply);
            _reverse.Insert(0, reverse);
            return this;
        }

        public override FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);
        public override FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
        public override FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
            => Step(() => _manager.Attach(fragment, containerViewId, tag), () => _manager.Detach(fragment));
        public override FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public override FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            var replaced = new List<Fragment>();
            return Step(() =>
            {
                replaced.Clear();
                replaced.AddRange(_manager.Added.Where(f => f.Id == containerViewId && f != fragment));
                foreach (var f in replaced) _manager.Detach(f, destroy: !AddToBackStackRequested);
                _manager.Attach(fragment, containerViewId, tag);
            }, () =>
            {
                _manager.Detach(fragment);
                foreach (var f in replaced) _manager.Attach(f, f.Id, f.Tag);
            });
        }

        public override FragmentTransaction Remove(Fragment fragment)
        {
            var (id, tag) = (fragment.Id, fragment.Tag);
            return Step(() => _manager.Detach(fragment), () => _manager.Attach(fragment, id, tag));
        }

        public override FragmentTransaction Hide(Fragment fragment) => Step(() => fragment.IsHidden = true, () => fragment.IsHidden = false);
        public override FragmentTransaction Show(Fragment fragment) => Step(() => fragment.IsHidden = false, () => fragment.IsHidden = true);
        public override FragmentTransaction Detach(Fragment fragment) => Step(() => fragment.IsDetached = true, () => fragment.IsDetached = false);
        public override FragmentTransaction Attach(Fragment fragment) => Step(() => fragment.IsDetached = false, () => fragment.IsDetached = true);

        public override FragmentTransaction AddToBackStack(string name)
        {
            AddToBackStackRequested = true;
            Name = name;
            return this;
        }

        public override FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public override FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public override int Commit()
        {
            if (_committed) throw new Java.Lang.IllegalStateException("commit already called");
            _committed = true;
            _manager.Execute(() => { foreach (var a in _apply) a(); });
            _manager.Committed(this);
            return Id;
        }

        public override int CommitAllowingStateLoss() => Commit();

        internal void Reverse()
        {
            foreach (var r in _reverse) r();
        }
    }

    /// <summary>A pager adapter that hands the pager the fragment of each page.</summary>
    public abstract class FragmentPagerAdapter : ViewPager.Widget.PagerAdapter
    {

        protected FragmentPagerAdapter(FragmentManager fm) : this(fm, 0) { }
        protected FragmentPagerAdapter(FragmentManager fm, int behavior) { FragmentManagerOfPages = fm; }
        protected FragmentPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected FragmentManager FragmentManagerOfPages { get; }
        public abstract Fragment GetItem(int position);

        /// <summary>The page's fragment, added in the pager (once) as Android's adapter does.</summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var fragment = GetItem(position);
            if (fragment != null && !fragment.IsAdded) FragmentManagerOfPages.BeginTransaction().Add(container.Id, fragment).Commit();
            return fragment;
        }
    }

    public abstract class FragmentStatePagerAdapter : ViewPager.Widget.PagerAdapter
    {
        protected FragmentStatePagerAdapter(FragmentManager fm) : this(fm, 0) { }
        protected FragmentStatePagerAdapter(FragmentManager fm, int behavior) { FragmentManagerOfPages = fm; }
        protected FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected FragmentManager FragmentManagerOfPages { get; }
        public abstract Fragment GetItem(int position);

        /// <summary>The page's fragment, added in the pager (once) as Android's adapter does.</summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var fragment = GetItem(position);
            if (fragment != null && !fragment.IsAdded) FragmentManagerOfPages.BeginTransaction().Add(container.Id, fragment).Commit();
            return fragment;
        }
    }
}
