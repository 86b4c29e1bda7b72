/*
 * Embedded video block of a post detail, tagged EmbedVideo by its constructor so the block
 * converter rebuilds this class from JSON. It carries the video URL, aspect ratios, a display
 * format, the source social network, an authentication flag and a picture URL.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.SocialNetwork;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Detail.Blocks
{
    public class EltariaPostDetailEmbedVideoBlockSdo : EltariaPostDetailBlockSdo
    {
        public EltariaPostDetailEmbedVideoBlockSdo() : base(EltariaPostDetailBlockTypeSdo.EmbedVideo) { }
        public string Url { get; set; }
        public List<EmbedMediaPlayerRatioSdo> Ratios { get; set; }
        /// <summary>
        /// Newtonsoft writes this enum as its member name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EmbedMediaPlayerFormatSdo Format { get; set; }
        public string EmbedVideoType { get; set; }
        public SocialNetworkNameSdo SocialNetworkName { get; set; }
        public bool RequireAuthentication { get; set; }
        public string PictureUrl { get; set; }
    }
}
