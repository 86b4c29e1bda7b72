/*
 * Describes one mobile app version for an OS: its version string, beta flag, whether the update is
 * forced or silent, and a version string from which forcing applies.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.MobilesUpdate
{
    public class MobileApiCurrentVersionResponse
    {
        public Guid Id { get; set; }

        public MobileOs VersionOs { get; set; }

        public string Version { get; set; }

        public bool ForceUpdate { get; set; }

        public bool SilentUpdate { get; set; }

        public bool IsBeta { get; set; }

        public string ForceUpdateFromVersion { get; set; }
    }
}
