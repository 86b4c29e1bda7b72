/*
 * Front-end view of one wall of fame. WallOfFameSdo.ToFrontSdo builds it with the texts chosen for
 * the user's cultures and the items sorted by Position.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameFrontSdo
    {
        public WallOfFameFrontSdo()
        {
        }

        public bool IsDefault() => WofId == Guid.Empty;

        public Guid WofId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageShort { get; set; }
        public List<WallOfFameFrontItemSdo> Items { get; set; }

        public WallOfFameFrontThemeSdo WofTheme { get; set; }

        public int Position { get; set; }
    }
}
