/*
 * One app usage record naming company, user, device, version, an optional mobile app and the app.
 */
using Eltaria.DataObject.ApiClients;
using System;

namespace Eltaria.DataObject.MyApps.Front
{
    public class MyAppsStatsSdo
    {
        /// <summary>
        /// Defaults to the UTC time at construction; any value assigned later replaces it.
        /// </summary>
        public DateTime Date { get; set; } = DateTime.UtcNow;
        public Guid CopId { get; set; }
        public Guid UsrId { get; set; }
        public DeviceName Device { get; set; }
        public Guid VersionId { get; set; }
        public Guid? MobileAppId { get; set; }
        public Guid MyAppId { get; set; }
    }
}
