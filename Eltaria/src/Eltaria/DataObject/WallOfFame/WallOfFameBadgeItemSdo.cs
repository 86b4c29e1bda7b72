/*
 * Wall-of-fame entry for one badge at one level. Badge id plus level form its identity for Equals,
 * GetHashCode and UniqueKey. ToFrontSdo builds the front item from the shared fields and the badge
 * fields.
 */
using System;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameBadgeItemSdo : WallOfFameItemSdo
    {
        public WallOfFameBadgeItemSdo()
        {
        }

        public WallOfFameBadgeItemSdo(Guid badId)
        {
            BadId = badId;
        }

        /// <summary>
        /// Gives "Badge_&lt;id&gt;_2" for level 2, so each level of a badge gets its own key.
        /// </summary>
        public override string UniqueKey => $"{ItemType}_{BadId}_{Level}";

        public override WallOfFameItemTypeSdo ItemType => WallOfFameItemTypeSdo.Badge;

        public Guid BadId { get; set; }
        public int Level { get; set; }

        public string Description { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is WallOfFameBadgeItemSdo badgeObj))
            {
                return false;
            }

            // Name, Image, Position and Description are ignored, the same as in GetHashCode.
            return badgeObj.BadId == this.BadId && badgeObj.Level == this.Level;
        }

        override public int GetHashCode()
        {
            // Evaluates as (id hash × 397) xor Level, because * binds tighter than ^.
            return this.BadId.GetHashCode() * 397 ^ this.Level;
        }

        public override WallOfFameFrontItemSdo ToFrontSdo()
        {
            // Shared fields are copied first; Description is set here because the base copy leaves
            // it out.
            var frontSdo = ToFrontSdoBase<WallOfFameFrontBadgeItemSdo>();
            frontSdo.BadId = BadId;
            frontSdo.Level = Level;
            frontSdo.Description = Description;
            return frontSdo;
        }
    }
}
