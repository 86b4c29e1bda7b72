/*
 * Audio descriptors for tiles. AudioInfos holds the embed method, an optional duration and a
 * display string. AudioMainInfos extends it with an id, a short label, an optional provider, an
 * insights flag, HLS preview fields and player data.
 */
using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Content.Tiles
{
    public class AudioInfos
    {
        public AudioEmbedMethod EmbedMethod { get; set; }
        /// <summary>
        /// Nullable, so a tile can omit the duration and still give a HumanDuration string.
        /// </summary>
        public TimeSpan? Duration { get; set; }

        /// <summary>
        /// exemple: 2✭juin 2020 ✭ 2min 30s
        /// </summary>
        public string HumanDuration { get; set; }
    }

    public class AudioMainInfos : AudioInfos
    {
        public Guid Id { get; set; }

        /// <summary>
        /// exemple: 2h ou 5min ou 1min44
        /// </summary>
        public string Short { get; set; }

        public EmbedMediaProviderSdo? Provider { get; set; }

        public bool HasInsights { get; set; }
        public string PreviewHlsUrlEncrypted { get; set; }
        public string PreviewHlsToken { get; set; }
        public string PreviewHlsUrlEncryptedWithProxy { get; set; }

        public MediaPlayerSdo MediaPlayerInfo { get; set; }
    }
}
