/*
 * Common base for these activities, typed by their MvvmCross view model. It forwards permission
 * results to Xamarin.Essentials. On creation it sets or clears the secure window flag according to
 * the session's screenshot setting, requests content transitions and sets a fade animation.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Content.PM;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Xamarin.Essentials;
using Eltaria.Mobile.Common;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    public class BaseActivity<TViewModel> : MvxActivity<TViewModel> where TViewModel : class, IMvxViewModel
    {
        #region Life Cycle

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Xamarin.Essentials needs these results to complete the permission requests it makes
            // itself; the base handling runs afterwards.
            Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The secure flag stops the window content from appearing in screenshots. Clearing it
            // restores capture when the current session allows screenshots.
            if (!EltariaApp.Instance.IsScreenShotAvailableForCurrentSession)
            {
                Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
            }
            else
            {
                Window.ClearFlags(WindowManagerFlags.Secure);
            }
            // Android requires RequestFeature before content is added. This holds because the
            // derived activities call SetContentView only after this base OnCreate returns.
            Window.RequestFeature(WindowFeatures.ContentTransitions);

            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
        }

        #endregion Life Cycle

        #region Pause / Start

        #endregion Pause / Start
    }
}
