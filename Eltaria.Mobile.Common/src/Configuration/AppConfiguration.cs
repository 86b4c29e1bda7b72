namespace Eltaria.Mobile.Common.Configuration
{
    /// <summary>
    /// Build switches of the app.
    /// </summary>
    public static class AppConfiguration
    {
        /// <summary>
        /// True accepts every server certificate (emulator support); off by default, so pinned hosts
        /// are checked.
        /// </summary>
        public static bool BypassCertificateSpinning { get; set; }
    }
}
