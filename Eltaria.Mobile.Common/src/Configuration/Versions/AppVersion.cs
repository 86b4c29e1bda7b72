/*
 * Plain data record for one app release: its version number and date, the device it targets,
 * whether it is a beta, and what the app should do when it updates to it.
 */
namespace Eltaria.Mobile.Common.Configuration.Versions
{
    public class AppVersion
    {
        public Guid VersionId { get; set; }
        public Version Version { get; set; }
        public DateTime VersionDate { get; set; }
        public DeviceDetails DeviceType { get; set; }
        public bool BetaVersion { get; set; }
        public bool ForceAuthentificationOnUpdate { get; set; }
        public bool ClearCacheOnUpdate { get; set; }
        public bool DisplayMessageOnUpdate { get; set; }
        public string UpdateMessage { get; set; }
    }
}
