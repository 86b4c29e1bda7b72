using Eltaria.DataObject.Content.Tiles.WrappedTiles.Document;
using Eltaria.DataObject.Wall;

namespace Eltaria.DataObject.Content.Tiles
{
    /// <summary>
    /// Extension of SocialNetworkContentTileSdo, containing specific linkedIn infos
    /// </summary>
    public class LinkedInContentTileSdo :  SocialNetworkContentTileSdo
    {
        /// <summary>
        /// PDF preview for document posts.
        /// </summary>
        public WallTilePreviewPdfInfosSdo PreviewPdfInfos { get; set; }

        public TileCtaLinkButtonSdo CtaButton { get; set; }

        /// <summary>
        /// Raw phantombuster type of linkedin post
        /// </summary>
        public string PostType { get; set; }
    }
}
