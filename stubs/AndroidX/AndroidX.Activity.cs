// Stands in for AndroidX Activity (AndroidX.Activity): the component activity and its back-press
// dispatcher. The dispatcher hands a back press to the last enabled callback added, or else, as the
// fragment manager's callback (the first added) does on Android, pops the fragment back stack, or
// else to the activity's own back handling. As AndroidX's menu host, the activity keeps its menu
// providers: each added or removed invalidates the top-bar menu, rebuilt once the screen has started
// (the activity's menu, then each provider's); a tapped item the activity does not take goes to them
// in turn; a provider added with a lifecycle owner leaves when that owner is destroyed.
using Android.Runtime;
using Android.Views;

namespace AndroidX.Activity
{
    public class ComponentActivity : global::AndroidX.Core.App.ComponentActivity, global::AndroidX.Lifecycle.ILifecycleOwner
    {
        OnBackPressedDispatcher _dispatcher;

        public ComponentActivity() { }
        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual global::AndroidX.Lifecycle.Lifecycle Lifecycle { get; } = new global::AndroidX.Lifecycle.Lifecycle();
        public OnBackPressedDispatcher OnBackPressedDispatcher => _dispatcher ??= new OnBackPressedDispatcher(() =>
        {
            if (!(this is global::AndroidX.Fragment.App.FragmentActivity host && host.SupportFragmentManager.PopBackStackImmediate()))
                base.OnBackPressed();
        });

        /// <summary>A back press goes to the dispatcher, which falls back to the activity's own handling.</summary>
        public override void OnBackPressed() => OnBackPressedDispatcher.OnBackPressed();

        readonly List<global::AndroidX.Core.View.IMenuProvider> _menuProviders = new();
        bool _menuInvalidated;
        /// <summary>Fragment transactions running; the menu a provider invalidated is rebuilt once the outermost ends.</summary>
        internal int RunningTransactions;

        /// <summary>A provider added invalidates the top-bar menu; it is rebuilt once the screen has started.</summary>
        public void AddMenuProvider(global::AndroidX.Core.View.IMenuProvider provider)
        {
            _menuProviders.Add(provider);
            _menuInvalidated = true;
        }

        /// <summary>The provider leaves when the owner (a fragment's view) is destroyed.</summary>
        public void AddMenuProvider(global::AndroidX.Core.View.IMenuProvider provider, global::AndroidX.Lifecycle.ILifecycleOwner owner)
        {
            AddMenuProvider(provider);
            owner.Lifecycle.OnDestroyed(() => RemoveMenuProvider(provider));
        }

        public void RemoveMenuProvider(global::AndroidX.Core.View.IMenuProvider provider) => _menuInvalidated |= _menuProviders.Remove(provider);

        /// <summary>Rebuilds the top-bar menu if a provider came or left since it was built, as Android does on its next frame.</summary>
        internal void RebuildInvalidatedMenu()
        {
            if (_menuInvalidated && TopBarMenu != null)
                InvalidateOptionsMenu();
        }

        /// <summary>The activity's OnCreateOptionsMenu and OnPrepareOptionsMenu, then each provider's OnCreateMenu.</summary>
        public override void InvalidateOptionsMenu()
        {
            _menuInvalidated = false;
            base.InvalidateOptionsMenu();
            foreach (var provider in _menuProviders.ToList())
                provider.OnCreateMenu(TopBarMenu, MenuInflater);
        }

        /// <summary>A tapped item goes to the activity's OnOptionsItemSelected, then to the providers until one takes it.</summary>
        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
            => base.OnMenuItemSelected(featureId, item) || featureId == 0 && _menuProviders.ToList().Any(p => p.OnMenuItemSelected(item));
    }

    public class OnBackPressedDispatcher : Java.Lang.Object
    {
        readonly List<OnBackPressedCallback> _callbacks = new List<OnBackPressedCallback>();
        readonly Action _fallback;

        public OnBackPressedDispatcher() { }
        public OnBackPressedDispatcher(Action fallbackOnBackPressed) { _fallback = fallbackOnBackPressed; }

        public virtual void AddCallback(OnBackPressedCallback onBackPressedCallback)
        {
            _callbacks.Add(onBackPressedCallback);
            onBackPressedCallback.Dispatcher = this;
        }

        public virtual void AddCallback(global::AndroidX.Lifecycle.ILifecycleOwner owner, OnBackPressedCallback onBackPressedCallback) => AddCallback(onBackPressedCallback);


        public virtual void OnBackPressed()
        {
            var callback = _callbacks.LastOrDefault(c => c.Enabled);
            if (callback != null) callback.HandleOnBackPressed();
            else _fallback?.Invoke();
        }

        internal void Remove(OnBackPressedCallback callback) => _callbacks.Remove(callback);
    }

    public abstract class OnBackPressedCallback : Java.Lang.Object
    {
        protected OnBackPressedCallback(bool enabled) { Enabled = enabled; }
        protected OnBackPressedCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal OnBackPressedDispatcher Dispatcher;
        public bool Enabled { get; set; }
        public abstract void HandleOnBackPressed();

        public void Remove()
        {
            Dispatcher?.Remove(this);
            Dispatcher = null;
        }
    }
}
