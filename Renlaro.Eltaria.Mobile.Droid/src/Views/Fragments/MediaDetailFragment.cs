/*
 * Hosts a screen built around a WebView that may rotate with the device sensor while shown and is
 * locked back to portrait when its view is torn down. OnCreateView caches the inflated root in
 * _view, and the later lifecycle callbacks use it to find the same WebView by id. OnPause pauses
 * the WebView and its timers, OnResume restarts them, and OnDestroy destroys it. The toolbar
 * follows orientation: it is hidden on a change to landscape and shown for portrait, on back press
 * and on view destruction. Stopping the fragment clears the view model's busy flag.
 */
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using MvvmCross;

using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Java.Lang;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using AnDebug = Android.Util.Log;

using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(
        typeof(RootViewModel),
        2131231443,
        true,
        2130772005,
        2130771969,
        2130771968,
        2130772013)]
    public class MediaDetailFragment : OldFragmentBase<MediaDetailViewModel>
    {
        /// <summary>
        /// Root view from the base inflation; OnPause, OnResume and OnDestroy all look the WebView
        /// up through it, so it must be set in OnCreateView first.
        /// </summary>
        private View _view;

        protected override int FragmentId => 2131427809;

        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Lets the activity rotate freely only while this fragment is shown.
            Activity.RequestedOrientation = ScreenOrientation.Sensor;
            AppLogger.Instance.TrackView(this);
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            return _view;
        }

        public override void OnDestroyView()
        {
            // Show back the toolbar when leaving the screen
            ((RootActivity)Activity).ShowToolbar(false);
            // Restores the portrait lock so the screens shown next in the same activity do not
            // keep sensor rotation.
            Activity.RequestedOrientation = ScreenOrientation.Portrait;
            base.OnDestroyView();
        }

        /// <summary>
        /// Handles the onBackPressed event
        /// </summary>
        public override bool OnBackPressed()
        {
            // Show back the toolbar when leaving the screen
            if (Activity != null)
            {
                ((RootActivity)Activity).ShowToolbar(false);
            }

            return false;
        }

        public override void OnPause()
        {
            var webView = _view.FindViewById<WebView>(2131233425);
            webView.OnPause();
            // PauseTimers pauses timers for all WebViews in the process, not just this one, so it
            // is paired with ResumeTimers in OnResume.
            webView.PauseTimers();

            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
            var webView = _view.FindViewById<WebView>(2131233425);
            // Timers are resumed before the WebView itself, the reverse of the order used in
            // OnPause.
            webView.ResumeTimers();
            webView.OnResume();
        }

        public override void OnDestroy()
        {
            var webView = _view.FindViewById<WebView>(2131233425);
            // Releases the WebView before the base fragment is destroyed.
            webView.Destroy();
            base.OnDestroy();
        }

        public override void OnStop()
        {
            base.OnStop();
            // Clears the busy flag so the view model is not left marked busy once the screen is no
            // longer visible.
            ViewModel.IsBusy = false;
        }

        /// <summary>
        /// Method triggered when the screen orientation changes
        /// </summary>
        /// <param name="newConfig">Configuration</param>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            // Any orientation other than landscape or portrait, such as undefined, falls through
            // both branches and leaves the toolbar unchanged.
            base.OnConfigurationChanged(newConfig);

            // Hides the toolbar in landscape mode
            if (newConfig.Orientation == Android.Content.Res.Orientation.Landscape)
            {
                ((RootActivity)Activity).HideToolbar();
            }
            // Shows the toolbar in portrait mode
            else if (newConfig.Orientation == Android.Content.Res.Orientation.Portrait)
            {
                ((RootActivity)Activity).ShowToolbar(false);
            }
        }
    }
}
