/*
 * Title and text of a wall tile, tied to a post through PostId.
 */
using System;

namespace Eltaria.DataObject.Wall
{
    public class WallTileTexts
    {
        public Guid PostId { get; set; }
        public string Title { get; set; }

        public string Text { get; set; }
    }
    
}
