using Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels.SplashScreenIntentHandlers.Base;

namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels
{
    /// <summary>
    /// What the activity that Android opened does once MvvmCross's setup is complete: how it goes
    /// on (CompletionMode) and which handler reads the intent that opened it. A new instance has
    /// the mode None and no handler, which only starts the app.
    /// </summary>
    public class SplashScreenInitializationParameters
    {
        public InitializationCompletionMode CompletionMode { get; set; } = InitializationCompletionMode.None;

        public ISplashScreenIntentHandler IntentHandler { get; set; }
    }
}
