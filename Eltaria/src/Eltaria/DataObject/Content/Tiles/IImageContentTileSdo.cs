/*
 * Image fields a content tile exposes; IMediaContentTileSdo extends this contract with media
 * flags.
 */
namespace Eltaria.DataObject.Content.Tiles;

public interface IImageContentTileSdo
{
    string[] Images { get; set; }

    int TotalImagesCount { get; set; }

    string ImageDominantColor { get; set; }

    bool IsPdfPostThumbnails { get; set; }
}
