using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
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

                // No creation context is handed over: the writing screen reads the posting options
                // itself.
                await NavigationService.Instance.Navigate<WriteContentStep1ViewModel, WriteContentStep1ViewModel.Navigation>(
                    new WriteContentStep1ViewModel.Navigation(mediaInfos, typeof(RootViewModel), null) { Intent = intent });
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
