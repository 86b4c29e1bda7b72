using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers
{
    /// <summary>
    /// Several images shared at once from another app, in the intent's stream list.
    /// </summary>
    public class MultipleMediaIntentHandler : MediaIntentHandlerBase
    {
        protected override IEnumerable<Android.Net.Uri> GetContentUris(Intent intent)
        {
            return intent.GetParcelableArrayListExtra(Intent.ExtraStream)?.OfType<Android.Net.Uri>() ?? Enumerable.Empty<Android.Net.Uri>();
        }
    }
}
