/*
 * Subclasses the MvvmCross top-activity tracker. Both of its overrides only call the base
 * versions, so it behaves exactly like MvxApplicationCallbacksCurrentTopActivity.
 */
using Android.App;
using MvvmCross.Platforms.Android.Views;


namespace Renlaro.Eltaria.Mobile.Droid {
    public class MvxEltariaApplicationCallbacksCurrentTopActivity : MvxApplicationCallbacksCurrentTopActivity {
        protected override Activity GetCurrentActivity() {
            return base.GetCurrentActivity();
        }

        protected override void UpdateActivityListItem(Activity activity, bool isCurrent) {
            base.UpdateActivityListItem(activity, isCurrent);
        }
    }

}
