/*
 * Holds MoblockConfigSdo entries for an update; the list stays null unless set.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Moblock
{
    using Eltaria.DataObject.Moblock.Config;
    using System.Collections.Generic;

    public class MoblockConfigUpdateRequest
    {
        public List<MoblockConfigSdo> MoblockConfigs { get; set; }
    }
}
