/*
 * Abstract base of stored wall-of-fame items, plus extension methods that build an empty item for
 * a given type. Each subclass defines ItemType, UniqueKey, equality and ToFrontSdo. A subclass's
 * ToFrontSdo calls ToFrontSdoBase to copy the shared fields into a new front item and then sets
 * its own fields.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.WallOfFame;

namespace Eltaria.DataObject.WallOfFame
{
    /// <summary>
    /// The converter lets Json.NET create the right subclass, because this abstract type can't be
    /// instantiated.
    /// </summary>
    [JsonConverter(typeof(WallOfFameItemSdoConverter))]
    public abstract class WallOfFameItemSdo
    {
        public WallOfFameItemSdo()
        {
        }

        public abstract string UniqueKey { get; }
        public string Name { get; set; }
        public string Image { get; set; }
        public int Position { get; set; }

        public bool Selected { get; set; }

        public string CustomNbWinText { get; set; }

        public string CustomNbWinTextMany { get; set; }

        public abstract WallOfFameItemTypeSdo ItemType { get; }

        /// <summary>
        /// Both are abstract, so every subclass must define its identity: badges compare id and
        /// level, leaderboards compare type.
        /// </summary>
        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();

        public abstract WallOfFameFrontItemSdo ToFrontSdo();

        /// <summary>
        /// Copies Name, Image, Position and both custom win texts. Selected is not carried over,
        /// and subtype fields are left to the caller. The new() constraint is what lets it create
        /// the requested front type.
        /// </summary>
        protected virtual T ToFrontSdoBase<T>() where T : WallOfFameFrontItemSdo, new()
        {
            var frontSdo = new T()
            {
                Name = Name,
                Image = Image,
                Position = Position,
                CustomNbWinText = CustomNbWinText,
                CustomNbWinTextMany = CustomNbWinTextMany,
            };
            return frontSdo;
        }
    }

    public static class WallOfFameItemTypeSdoExtensions
    {
        /// <summary>
        /// Returns a new empty Badge or Leaderboard item and null for any other value, so callers
        /// get no exception on an unknown type.
        /// </summary>
        public static WallOfFameItemSdo GetItemClass(this WallOfFameItemTypeSdo type)
        {
            switch (type)
            {
                case WallOfFameItemTypeSdo.Badge:
                    return new WallOfFameBadgeItemSdo();
                case WallOfFameItemTypeSdo.Leaderboard:
                    return new WallOfFameLeaderboardItemSdo();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same mapping on the front side, again returning null for unknown values.
        /// </summary>
        public static WallOfFameFrontItemSdo GetFrontItemClass(this WallOfFameItemTypeSdo type)
        {
            switch (type)
            {
                case WallOfFameItemTypeSdo.Badge:
                    return new WallOfFameFrontBadgeItemSdo();
                case WallOfFameItemTypeSdo.Leaderboard:
                    return new WallOfFameFrontLeaderboardItemSdo();
                default:
                    return null;
            }
        }
    }
}
