/*
 * Inherits the image tile contract and adds video and audio flags with their info objects.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    public interface IMediaContentTileSdo : IImageContentTileSdo
    {
        bool HasVideo { get; set; }
        bool HasAudio { get; set; }

        VideoInfos VideoInfos { get; set; }
        AudioInfos AudioInfos { get; set; }
    }
}
