namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    /// <summary>
    /// The request codes of the app's permission requests (ContextExtensions asks storage with 1,
    /// the microphone with 2), which the result handlers compare.
    /// </summary>
    public enum RequestPermissionCode
    {
        WriteExternalStorage = 1,
        RecordAudio = 2
    }
}
