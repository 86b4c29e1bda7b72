/*
 * Describes a calling device with a version identifier and an optional mobile app identifier;
 * NewWorker gives an instance preset to the Worker device.
 */
using System;

namespace Eltaria.DataObject.ApiClients
{
    public class DeviceInfosSdo
    {
        public DeviceInfosSdo()
        {
        }

        public DeviceName Device { get; set; }
        public Guid VersionId { get; set; }
        public Guid? MobileAppId { get; set; }
        
        public static DeviceInfosSdo NewWorker() => new DeviceInfosSdo()
        {
            Device = DeviceName.Worker,
        };
    }
}
