namespace Eltaria.DataObject.Content.Tiles
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Eltaria.DataObject.MediaPlayers;

    /// <summary>
    /// Video info for a third-party embedded player, as opposed to a file that has its own sources.
    /// </summary>
    public class VideoEmbedInfos : VideoInfos
    {
        /// <summary>
        /// Url path
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Embed provider service choosen : Youtube, Vimeo..
        /// </summary>
        public EmbedMediaPlayerProviderSdo EmbedType { get; set; }

        /// <summary>
        /// Embed media player format : Default / Shorts.
        /// </summary>
        public EmbedMediaPlayerFormatSdo Format { get; set; }

        /// <summary>
        /// List of supported ratios by media player.
        /// </summary>
        public List<EmbedMediaPlayerRatioSdo> Ratios { get; set; }
    }
}
