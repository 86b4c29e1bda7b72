/*
 * Reports which OS and version a device runs, with its install date, device id, culture name and
 * beta opt-in.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.MobilesUpdate
{
    public class MobileUserCurrentVersionRequest
    {
        public Guid OsId { get; set; }

        public Guid VersionId { get; set; }

        public DateTime InstallDate { get; set; }

        public string DeviceId { get; set; }

        public string LanguageCultureName { get; set; }

        public bool Beta { get; set; }
    }
}
