namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    /// <summary>
    /// Represent a fragment that might be aware of back button click
    /// </summary>
    public interface IBackPressedAwareFragment
    {
        /// <summary>
        /// Triggered when system back button is clicked
        /// </summary>
        /// <returns>True for consuming the event, false for passing to system handler</returns>
        bool OnBackPressed();
    }
}
