/*
 * Carries what a menu request needs about the caller: CopId, UsrId, admin flag, culture,
 * permissions, leaderboard config and available actions per entity type. Device and AppVersion are
 * readonly fields fixed by the constructor. The mobile subclass refuses non-mobile devices.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.Leaderboards;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.Permissions;

namespace Eltaria.DataObject.Menus.Request {
    public abstract class GetMenusRequestSdo {
        public Guid CopId { get; set; }
        public Guid UsrId { get; set; }
        public bool IsAdmin { get; set; }
        public string UserCulture { get; set; }
        public List<PermissionsSdo> UserPermissions { get; set; }
	    public LeaderboardConfigSdo LeaderboardConfig { get; set; }
        public Dictionary<EntityTypeSdo, List<EntityActionSdo>> AvailableActions { get; set; }

        public readonly DeviceName Device;
        public readonly string AppVersion;

        protected GetMenusRequestSdo(DeviceName device, string appVersion) {
            Device = device;
            AppVersion = appVersion;
        }

        /// <summary>
        /// Forwards the stored AppVersion and equalIsOk, which is true by default, to the
        /// DeviceName extension of the same name.
        /// </summary>
        public bool IsMobileVersionGreaterThan(Version minVersion, bool equalIsOk = true){
            return Device.IsMobileVersionGreaterThan(AppVersion,minVersion,equalIsOk);
        }
    }

    public class MobileGetMenusRequestSdo : GetMenusRequestSdo {
        public MobileGetMenusRequestSdo(DeviceName device, string appVersion) : base(device, appVersion) {
            // The base constructor has already stored device and version when this throws.
            if (device.IsMobile() == false) {
                throw new Exception("device non mobile");
            }
        }
    }
}
