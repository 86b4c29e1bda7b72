// Stands in for AndroidX Activity (AndroidX.Activity): the component activity and its back-press
// dispatcher. The dispatcher hands a back press to the last enabled callback added, or else to the
// activity's own back handling.
using Android.Runtime;

namespace AndroidX.Activity
{
    public class ComponentActivity : global::AndroidX.Core.App.ComponentActivity, global::AndroidX.Lifecycle.ILifecycleOwner
    {
        OnBackPressedDispatcher _dispatcher;

        public ComponentActivity() { }
        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual global::AndroidX.Lifecycle.Lifecycle Lifecycle { get; } = new global::AndroidX.Lifecycle.Lifecycle();
        public OnBackPressedDispatcher OnBackPressedDispatcher => _dispatcher ??= new OnBackPressedDispatcher(() => base.OnBackPressed());

        /// <summary>A back press goes to the dispatcher, which falls back to the activity's own handling.</summary>
        public override void OnBackPressed() => OnBackPressedDispatcher.OnBackPressed();

        readonly List<global::AndroidX.Core.View.IMenuProvider> _menuProviders = new();
        public void AddMenuProvider(global::AndroidX.Core.View.IMenuProvider provider) => _menuProviders.Add(provider);
        public void AddMenuProvider(global::AndroidX.Core.View.IMenuProvider provider, global::AndroidX.Lifecycle.ILifecycleOwner owner) => AddMenuProvider(provider);
        public void RemoveMenuProvider(global::AndroidX.Core.View.IMenuProvider provider) => _menuProviders.Remove(provider);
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

        public virtual bool HasEnabledCallbacks() => _callbacks.Any(c => c.Enabled);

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
