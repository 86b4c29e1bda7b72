/*
 * Front-end display settings for a wall of fame: how many top users to show, the period selected
 * at first, and whether to display the user rank.
 */
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameFrontSettingsSdo
    {
        public WallOfFameFrontSettingsSdo()
        {
        }

        public int TopUsersCount { get; set; }
        public WallOfFameTimingPeriodSdo DefaultSelectedPeriod { get; set; }
        
        public bool DisplayUserRank { get; set; }
    }
}
