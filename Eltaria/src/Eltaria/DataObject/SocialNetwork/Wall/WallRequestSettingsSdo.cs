/*
 * Wall request options; NetworksToRemove is null unless assigned.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialNetwork.Wall
{
    public class WallRequestSettingsSdo
    {
        public WallRequestSettingsSdo()
        {
        }

        public List<SocialNetworkOriginFilterSdo> NetworksToRemove { get; set; }
    }
}
