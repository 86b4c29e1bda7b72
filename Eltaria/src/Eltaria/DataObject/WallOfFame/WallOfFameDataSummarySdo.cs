/*
 * Summary of walls of fame: a count, set either by the int constructor or through the property,
 * plus a menu title, a theme and an optional wall id.
 */
using System;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameDataSummarySdo
    {
        public WallOfFameDataSummarySdo()
        {
            
        }
        
        public WallOfFameDataSummarySdo(int wofCount)
        {
            WofCount = wofCount;
        }

        public int WofCount { get; set; }
        
        public string MenuTitle { get; set; }
        public WallOfFameFrontThemeSdo WofTheme { get; set; }
        public Guid? WofId { get; set; }
    }
}
