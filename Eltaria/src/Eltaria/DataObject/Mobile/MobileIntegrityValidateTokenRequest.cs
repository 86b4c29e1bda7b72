/*
 * Carries a Token string with AppId and DeviceId, optional UserId and CopId that start as
 * Guid.Empty, a nullable DeviceName, a ForceCompat flag, model and version strings and an integer
 * ErrorCode.
 */
using System;
using Eltaria.DataObject.ApiClients;

namespace Eltaria.DataObject.Mobile
{
    public class MobileIntegrityValidateTokenRequest
    {
        public Guid AppId { get; set; }
        public Guid DeviceId { get; set; }
        public Guid UserId { get; set; } = Guid.Empty;
        public Guid CopId { get; set; } = Guid.Empty;

        public DeviceName? DeviceName { get; set; }
        public string Token { get; set; }

        public bool ForceCompat { get; set; }

        public string DeviceModel { get; set; }
        public string OsVersion { get; set; }
        public string AppVersion { get; set; }

        public int ErrorCode { get; set; }
    }
}
