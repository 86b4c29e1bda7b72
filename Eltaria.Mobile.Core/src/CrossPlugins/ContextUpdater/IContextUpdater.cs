namespace Eltaria.Mobile.Core.CrossPlugins.ContextUpdater
{
    /// <summary>
    /// Platform hook that refreshes native context when the environment or screenshot setting
    /// changes.
    /// </summary>
    public interface IContextUpdater
    {
        /// <summary>
        /// Update context on environment change
        /// </summary>
        void OnContextUpdated();

        /// <summary>
        /// Update context on enabled screenshot setting change
        /// </summary>
        void OnScreenshotEnabledSettingChanged();
    }
}
