/*
 * Sources an embedded media player can use, numbered implicitly from 0 up to Unknown at 40.
 */
using System;
namespace Eltaria.DataObject.MediaPlayers
{
    public enum EmbedMediaPlayerProviderSdo
    {
        Youtube,
        Vimeo,
        Vine,
        Dailymotion,
        MicrosoftStream,
        Facebook,
        Ted,
        Channel9,
        Damdy,
        Twitch,
        /// <summary>
        /// Obsolete members keep their slots; removing Mixer would shift every later value, such as
        /// Spotify from 11 to 10.
        /// </summary>
        [Obsolete]
        Mixer,
        Spotify,
        Deezer,
        MixCloud,
        AppleMusic,
        BandCamp,
        SoundCloud,
        [Obsolete]
        SoundsGood,
        Tidal,
        Piksel,
        Custom,
        LiveDigitalEvent,
        VideoIndexer,
        BandLab,
        ReverbNation,
        Sway,
        Ina,
        Youku,
        AmazonMusic,
        LinkedInVideo,
        Wistia,
        AzureVideo,
        Springcastfm,
        TikTok,
        Wedia,
        Sharepoint,
        Brightcove,
        GoogleDrive,
        Native,
        ResolutionLive,
        Unknown
    }
}
