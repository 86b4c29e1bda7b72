using Eltaria.DataObject.ApiClients;

namespace Eltaria.Mobile.Common.Models.Devices
{
    /// <summary>
    /// The device the app runs on, under the name the platform code registers; the details are
    /// Configuration.Versions.DeviceDetails'. With no argument it is an Android phone.
    /// </summary>
    public class DeviceDetails : Configuration.Versions.DeviceDetails
    {
        public DeviceDetails(DeviceName os = DeviceName.Droid, bool isTablet = false, bool isAlbumDisplayEnabled = true, string osVersion = null)
            : base(os, isTablet, isAlbumDisplayEnabled, osVersion)
        {
        }
    }
}
