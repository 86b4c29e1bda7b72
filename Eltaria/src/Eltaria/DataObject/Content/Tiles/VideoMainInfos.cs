/*
 * Adds a tile video's main details to VideoInfos: its Guid id, an optional embed provider, an
 * insights flag, HLS preview URL and token variants, and media player asset info. It only holds
 * data; nothing here computes or checks values.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using Eltaria.DataObject.Media;
    using Eltaria.DataObject.WebAPI.ApiResponses.Wall.WallWebApp;

    public class VideoMainInfos : VideoInfos
    {
        public Guid Id { get; set; }

        public string Short { get; set; }

        public EmbedMediaProviderSdo? Provider { get; set; }

        public bool HasInsights { get; set; }

        public string PreviewHlsUrlEncrypted { get; set; }

        public string PreviewHlsToken { get; set; }

        public string PreviewHlsUrlEncryptedWithProxy { get; set; }

        /// <summary>
        /// Video asset info for SabsPlayer
        /// </summary>
        public MediaPlayerSdo MediaPlayerInfo { get; set; }
    }
}
