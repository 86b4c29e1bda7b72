/*
 * Gathers what a media player needs for one media item. It holds stream URLs (DASH and HLS,
 * primary and preview, with or without proxy), an AES token, a fallback URL and MIME type, and
 * thumbnail and sprite data. It also holds size, duration, text tracks, chapters and language
 * labels. Per-user tracking data rides along: StatisticsBaseData as an AssetStatsSdo, the last
 * view position, a SAS URI for each, and two gamification fields.
 */
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.Embed;
using Eltaria.DataObject.Medias;
using Eltaria.DataObject.MediaPlayers;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Media
{
    public class MediaPlayerSdo
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public bool IsLive { get; set; }
        public bool IsAudio { get; set; }
        public string PrimaryDashUrlEncrypted { get; set; }
        /// <summary>
        /// hls url with proxy and with encryption stream file
        /// </summary>
        public string PrimaryHlsUrlEncryptedWithProxy { get; set; }
        /// <summary>
        /// hls url without proxy and encryption stream file
        /// </summary>
        public string PrimaryHlsUrlEncrypted { get; set; }
        /// <summary>
        /// hls url with proxy and with encryption stream file
        /// </summary>
        public string PreviewHlsUrlEncryptedWithProxy { get; set; }
        /// <summary>
        /// hls url without proxy but with encryption stream file
        /// </summary>
        public string PreviewHlsUrlEncrypted { get; set; }
        public string AESToken { get; set; }
        public string OriginalUrlForFallback { get; set; }
        public string OriginalMimeTypeForFallback { get; set; }
        public string ThumbnailUrl { get; set; }
        public string SpriteUrl { get; set; }
        public uint? SpriteNbThumbnails { get; set; }
        public uint? SpriteThumbWidth { get; set; }
        public uint? SpriteThumbHeight { get; set; }
        public double? DurationInSecond { get; set; }
        public uint? Width { get; set; }
        public uint? Height { get; set; }
        public EmbedMediaPlayerProviderSdo? Provider { get; set; }
        public string SasUriForStatistics { get; set; }
        public string DominantColor { get; set; }
        /// <summary>
        /// The same four tracking fields also make up MediaPlayerUserDataSdo, which carries them
        /// without any playback data.
        /// </summary>
        public AssetStatsSdo StatisticsBaseData { get; set; }
        public MediaTrackLastPositionSdo ViewLastPosition { get; set; }
        public string ViewLastPositionSasUri { get; set; }
        public Dictionary<string, string> PlayerConfiguration { get; set; }
        public List<MediaPlayerAutomaticResumeSdo> AutomaticResumes { get; set; }
        public List<MediaPlayerTextTrackSdo> Transcripts { get; set; }
        public List<MediaPlayerTextTrackSdo> Captions { get; set; }
        public List<MediaPlayerTextTrackSdo> Subtitles { get; set; }
        public List<string> UnderstoodLanguages { get; set; }
        public string VideoLanguage { get; set; }
        public bool LiveTimeShiftingDisabled { get; set; }
        public List<MediaChapterSdo> Chapters { get; set; }
        
        public Dictionary<string, string> LangLabels { get; set; }

        /// <summary>
        /// Embed provider group or null
        /// </summary>
        public Guid? EmbedProviderGroupId { get; set; }

        /// <summary>
        /// used for gamification features
        /// </summary>
        public Guid? PostId { get; set; }
        /// <summary>
        /// used for gamification features
        /// </summary>
        public bool IsMustDeepReadContent { get; set; }

        public ulong? ExpireAt { get; set; }

        /// <summary>
        /// Only these six collections start empty, so callers can add to them directly;
        /// PlayerConfiguration and AutomaticResumes stay null until assigned, so readers must check
        /// them.
        /// </summary>
        public MediaPlayerSdo()
        {
            Transcripts = new List<MediaPlayerTextTrackSdo>();
            Captions = new List<MediaPlayerTextTrackSdo>();
            Subtitles = new List<MediaPlayerTextTrackSdo>();
            UnderstoodLanguages = new List<string>();
            Chapters = new List<MediaChapterSdo>();
            LangLabels = new Dictionary<string, string>();
        }
    }
}
