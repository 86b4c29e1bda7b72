namespace Eltaria.DataObject.Content.Tiles
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Video played from a plain web file, since Path is not an HLS stream.
    /// </summary>
    public class VideoWithSourcesInfos : VideoInfos
    {
        /// <summary>
        /// Web file path (not HLS)
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Free-form source type string; its values are not limited here.
        /// </summary>
        public string VideoSourceType { get; set; }
    }
}
