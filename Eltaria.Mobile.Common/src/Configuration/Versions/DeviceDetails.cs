/*
 * Describes the device the app runs on: its OS kind, a fixed Guid chosen from that kind, tablet
 * and album-display flags, and an optional OS version. IsMinimumIOS14 is recomputed only when
 * OsVersion is set on a Touch device, so it follows the version only through that setter.
 */
using Eltaria.DataObject.ApiClients;

namespace Eltaria.Mobile.Common.Configuration.Versions
{
    public class DeviceDetails
    {
        public DeviceDetails(DeviceName os, bool isTablet = false, bool isAlbumDisplayEnabled = true, string osVersion = null)
        {
            Os = os;
            // Any OS other than Touch, Droid included, gets the second Guid.
            OsGuid = os == DeviceName.Touch
                            ? new Guid("2f66447e-720a-4694-8dd7-59d8b704fd11")
                            : new Guid("9a06704a-34ab-48c6-bb38-4d3d6c54d0db");
            IsTablet = isTablet;
            IsAlbumDisplayEnabled = isAlbumDisplayEnabled;
            // A null string leaves OsVersion and IsMinimumIOS14 unset. Otherwise new Version needs
            // at least a major and a minor part, so "14" throws while "14.0" parses.
            if (osVersion != null) { OsVersion = new Version(osVersion); }
        }

        public bool IsIos => Os == DeviceName.Touch;

        public bool IsDroid => Os == DeviceName.Droid;

        public bool IsAlbumDisplayEnabled { get; private set; }

        public DeviceName Os { get; private set; }

        public Guid OsGuid { get; private set; }

        public bool IsTablet { get; private set; }

        private Version _osVersion;
        public Version OsVersion
        {
            get
            {
                return _osVersion;
            }
            set
            {
                _osVersion = value;
                if(Os == DeviceName.Touch)
                {
                    CheckMinimumVersion(value);
                }
            }
        }

        /// <summary>
        /// Callers can also set this directly, apart from OsVersion. On a non-Touch device it stays
        /// false unless they do.
        /// </summary>
        public bool IsMinimumIOS14 { get; set; }

        private void CheckMinimumVersion(Version osVersion)
        {
            // Example: 14.2 gives true and 13.7 gives false. Only the major part counts.
            IsMinimumIOS14 = osVersion.Major >= 14;
        }

    }
}
