/*
 * A flattened display view of a badge, built from a BadgeSdoWithCriteria for one culture and one
 * level. The constructor resolves names, descriptions, images and win texts through the badge's
 * lookup methods, so consumers receive plain strings instead of content lists.
 */
using Eltaria.DataObject.Badge.Enums;
using System;

namespace Eltaria.DataObject.Badge
{
	public class BadgeLightSdo
	{
        public Guid BadId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageSmall { get; set; }
        public int LevelCount { get; set; }
        public int Level { get; set; }
        public string LevelName { get; set; }
        public string LevelDescription { get; set; }
        public string LevelImageSmall { get; set; }
        public string LevelNbWinText { get; set; }
        public string LevelNbWinTextMany { get; set; }
        public int NbTotalUsers { get; set; }

        public BadgeTypeSdo Type { get; set; }
        public bool IsActive { get; set; }
        public bool IsSecret { get; set; }
        public int Position { get; set; }
        public string Title { get; set; }


        /// <summary>
        /// Copies only the badge-wide fields listed here; the level fields, IsSecret and Title keep
        /// their defaults in the copy.
        /// </summary>
        public object Clone()
        {
            return new BadgeLightSdo()
            {
                Name = Name,
                Description = Description,
                ImageSmall = ImageSmall,
                NbTotalUsers = NbTotalUsers,
                IsActive = IsActive,
                BadId = BadId,
                Type = Type,
                Position = Position
            };
        }

        public BadgeLightSdo()
        {
        }
        /// <summary>
        /// Name, Description and ImageSmall always come from level 1, while the Level-prefixed
        /// fields use the requested level. The culture defaults to en and the level defaults to 1.
        /// </summary>
        public BadgeLightSdo(BadgeSdoWithCriteria fullSdo, string culture= "en", int level=1)
        {
            BadId = fullSdo.BadId;
            Type = fullSdo.Type;
            IsSecret = fullSdo.IsSecret;
            IsActive = fullSdo.IsActive;
            Position = fullSdo.Position;
            NbTotalUsers = fullSdo.NbTotalUsers;
            Name = fullSdo.GetName(culture);
            Description = fullSdo.GetDescription(culture, 1);
            ImageSmall = fullSdo.GetSmallImage(fullSdo.IsActive, 1);
            Level = level;
            LevelCount = fullSdo.CountLevels();
            LevelName = fullSdo.GetLevelName(culture, level);
            LevelDescription = fullSdo.GetDescription(culture, level);
            LevelImageSmall = fullSdo.GetSmallImage(fullSdo.IsActive, level);
            LevelNbWinText = fullSdo.GetNbWinTextByLevel(culture, level, false);
            LevelNbWinTextMany = fullSdo.GetNbWinTextByLevel(culture, level, true);
        }
    }
}
