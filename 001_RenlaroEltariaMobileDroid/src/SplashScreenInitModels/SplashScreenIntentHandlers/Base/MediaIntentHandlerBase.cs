using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc.Article;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base
{
    /// <summary>
    /// Images or videos shared from another app: their content addresses are read into media
    /// infos and open the writing of a new content with them. Nothing opens when none can be read.
    /// </summary>
    public abstract class MediaIntentHandlerBase : ISplashScreenIntentHandler
    {
        protected abstract IEnumerable<Android.Net.Uri> GetContentUris(Intent intent);

        public async void Handle(Intent intent, Activity activity)
        {
            try
            {
                var mediaInfos = activity.GetMediaInfosFromContentUris(GetContentUris(intent)).ToList();
                if (!mediaInfos.Any())
                {
                    return;
                }

                var context = await UserService.Instance.GetCreateContentInfos(CancellationToken.None);
                await NavigationService.Instance.Navigate<WriteContentStep1ViewModel, WriteContentStep1ViewModel.Navigation>(
                    new WriteContentStep1ViewModel.Navigation(mediaInfos, typeof(RootViewModel), context) { Intent = intent });
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
