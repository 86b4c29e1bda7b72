/*
 * Badge item as sent to the front end. Its UniqueKey has the same format as
 * WallOfFameBadgeItemSdo, so keys match on both sides. WallOfFameBadgeItemSdo.ToFrontSdo does not
 * set LevelCount or DisplayLevelInfos.
 */
using System;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameFrontBadgeItemSdo : WallOfFameFrontItemSdo
    {
        public WallOfFameFrontBadgeItemSdo()
        {
        }

        public override WallOfFameItemTypeSdo ItemType => WallOfFameItemTypeSdo.Badge;
        public override string UniqueKey => $"{ItemType}_{BadId}_{Level}";

        public Guid BadId { get; set; }
        public int Level { get; set; }
        public int LevelCount { get; set; }

        public bool DisplayLevelInfos { get; set; }
    }
}
