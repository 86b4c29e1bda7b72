namespace Eltaria.Mobile.Common.Constants
{
    /// <summary>
    /// Limits the app applies everywhere.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Readers' pictures shown under a chat message; more readers show as "+N".
        /// </summary>
        public const int MaxChatViewershipValue = 5;
    }
}
