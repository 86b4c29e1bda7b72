/*
 * Holds a wall tile's PDF preview flag, its optional page count and its title.
 */
namespace Eltaria.DataObject.Content.Tiles.WrappedTiles.Document
{
    public class WallTilePreviewPdfInfosSdo
    {
        public bool CanPreviewPdf { get; set; }

        public int? PdfPagesCount { get; set; }

        public string PdfTitle { get; set; }
    }
}
