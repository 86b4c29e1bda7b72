using System.Collections.Generic;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// One image or video shared from another app, in the intent's stream extra.
    /// </summary>
    public class SingleMediaIntentHandler : MediaIntentHandlerBase
    {
        protected override IEnumerable<Android.Net.Uri> GetContentUris(Intent intent)
        {
            if (intent.GetParcelableExtra(Intent.ExtraStream) is Android.Net.Uri uri)
            {
                yield return uri;
            }
        }
    }
}
