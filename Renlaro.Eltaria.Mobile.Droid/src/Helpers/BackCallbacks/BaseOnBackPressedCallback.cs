using AndroidX.Activity;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks
{
    /// <summary>
    /// A back press handler a fragment registers on its activity's dispatcher. OnDestroy drops what
    /// the handler holds once the fragment is gone.
    /// </summary>
    public abstract class BaseOnBackPressedCallback : OnBackPressedCallback
    {
        protected BaseOnBackPressedCallback(bool enabled = true) : base(enabled)
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}
