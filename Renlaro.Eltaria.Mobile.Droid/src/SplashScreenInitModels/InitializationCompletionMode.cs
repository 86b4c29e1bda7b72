namespace Renlaro.Eltaria.Mobile.Droid.SplashScreenInitModels
{
    /// <summary>
    /// Explicit numbers keep stored or compared values stable if members are reordered.
    /// </summary>
    public enum InitializationCompletionMode
    {
        None = 0,
        Continue = 1,
        BringRootActivityToFront = 2,
        BreakOnSplashScreenForPermission = 3,
        Nothing = 4,
        /// <summary>
        /// Another name of BreakOnSplashScreenForPermission: shared media wait for the storage
        /// permission.
        /// </summary>
        Queue = BreakOnSplashScreenForPermission
    }
}
