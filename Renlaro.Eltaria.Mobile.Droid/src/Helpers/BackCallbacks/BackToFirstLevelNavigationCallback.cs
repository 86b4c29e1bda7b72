using Renlaro.Eltaria.Mobile.Droid.Views.Activities;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks
{
    /// <summary>
    /// Back from a screen opened from a menu entry returns to the home screen, with Home selected
    /// again in the menus.
    /// </summary>
    public class BackToFirstLevelNavigationCallback : BaseOnBackPressedCallback
    {
        private RootActivity _activity;

        public BackToFirstLevelNavigationCallback(RootActivity activity, bool enabled) : base(enabled)
        {
            _activity = activity;
        }

        public override void HandleOnBackPressed()
        {
            _activity?.FirstLevelNavigationBackPressed();
        }

        public override void OnDestroy()
        {
            _activity = null;
        }
    }
}
