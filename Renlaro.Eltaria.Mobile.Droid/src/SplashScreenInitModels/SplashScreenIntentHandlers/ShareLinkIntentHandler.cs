/*
 * Handles a send intent at the splash screen by opening the first step of sharing a link, filled
 * in with the text the intent carries.
 */
using System;
using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// Text shared from another app (most often a link): it opens the sharing of a link with it.
    /// </summary>
    public class ShareLinkIntentHandler : ISplashScreenIntentHandler
    {
        /// <summary>
        /// Because this is async void, nothing awaits it, so any failure in reading the intent or
        /// in navigating is caught below and only logged.
        /// </summary>
        public async void Handle(Intent intent, Activity activity)
        {
            try
            {
                var text = intent.GetStringExtra(Intent.ExtraText);
                // Missing, empty or whitespace-only text opens nothing.
                if (string.IsNullOrWhiteSpace(text))
                {
                    return;
                }

                await NavigationService.Instance.Navigate<ShareLinkStep1ViewModel, ShareLinkStep1ViewModel.Navigation>(
                    new ShareLinkStep1ViewModel.Navigation(text, typeof(RootViewModel)));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
