/*
 * Three wrapped tile kinds; CalendarUgc is 0 and the default.
 */
namespace Eltaria.DataObject.Content.Tiles.WrappedTiles
{
    public enum WrappedContentTileDiscriminatorSdo
    {
        CalendarUgc,
        CalendarScheduledShare,
        WallContentTile
    }
}
