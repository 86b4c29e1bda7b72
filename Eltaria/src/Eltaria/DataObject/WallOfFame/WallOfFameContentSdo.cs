/*
 * One culture's name, description and image for a wall of fame. CultureName and IsDefaultCulture
 * are what WallOfFameSdo.ToFrontSdo uses to choose the user's entry.
 */
using System;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameContentSdo
    {
        public WallOfFameContentSdo()
        {
        }

        public string CultureName { get; set; }
        public bool IsDefaultCulture { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }

        public Guid? ImageMediaId { get; set; }

        public string ImageShort { get; set; } 
    }

}
