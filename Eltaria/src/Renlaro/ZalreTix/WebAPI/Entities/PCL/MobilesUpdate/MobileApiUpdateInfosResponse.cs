/*
 * Holds the same version and update-mode fields as the current-version response, plus a list of
 * messages, each tagged with a language, and a flag that controls whether they are displayed on
 * update.
 */
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.MobilesUpdate
{
    public class MobileApiUpdateInfosResponse
    {
        public Guid Id { get; set; }

        public MobileOs VersionOs { get; set; }

        public string Version { get; set; }

        public bool IsBeta { get; set; }

        public bool ForceUpdate { get; set; }

        public bool SilentUpdate { get; set; }

        public bool DisplayMessageOnUpdated { get; set; }

        public List<MobileMessage> Messages { get; set; }

        public string ForceUpdateFromVersion { get; set; }
        
    }
}
