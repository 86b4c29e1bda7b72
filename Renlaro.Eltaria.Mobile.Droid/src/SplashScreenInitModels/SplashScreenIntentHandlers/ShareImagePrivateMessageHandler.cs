using System;
using System.Linq;
using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Chat;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// An image shared from another app to a private message: it opens the chat's share screen
    /// with it, where the user picks the room or colleague.
    /// </summary>
    public class ShareImagePrivateMessageHandler : ISplashScreenIntentHandler
    {
        public async void Handle(Intent intent, Activity activity)
        {
            try
            {
                if (!(intent.GetParcelableExtra(Intent.ExtraStream) is Android.Net.Uri uri))
                {
                    return;
                }

                var mediaInfos = activity.GetMediaInfosFromContentUris(new[] { uri }).ToList();
                if (!mediaInfos.Any())
                {
                    return;
                }

                await NavigationService.Instance.Navigate<ChatShareImageViewModel, ChatShareImageViewModel.Navigation>(
                    new ChatShareImageViewModel.Navigation(mediaInfos));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
