using System;
using System.Reflection;
using Eltaria.Mobile.Common.Configuration.Versions;

namespace Eltaria.Mobile.Common.Configuration
{
    /// <summary>
    /// Describes the running build. VersionId is the release's id sent to the API in
    /// X-Eltaria-VersionId, read from ELTARIA_VERSION_ID (empty when unset).
    /// </summary>
    public static class CurrentVersion
    {
        public static AppVersion GetCurrentVersion(DeviceDetails device)
        {
            return new AppVersion
            {
                VersionId = Guid.TryParse(Environment.GetEnvironmentVariable("ELTARIA_VERSION_ID"), out var versionId) ? versionId : Guid.Empty,
                Version = (Assembly.GetEntryAssembly() ?? typeof(CurrentVersion).Assembly).GetName().Version,
                DeviceType = device
            };
        }
    }
}
