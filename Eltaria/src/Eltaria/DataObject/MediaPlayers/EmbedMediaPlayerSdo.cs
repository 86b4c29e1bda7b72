/*
 * Classifies embed player providers and describes how an embedded or native media player is shown.
 * Extension methods on the provider enum say whether it is video, music or a gaming stream,
 * whether it supports a start offset, and which format and fixed ratios it uses.
 * EmbedMediaPlayerSdo takes its default format and its ratios from GetEmbedFormat and
 * GetEmbedRatios. A ratio is a comparable width and height pair.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.MediaPlayers
{
    public static class EmbedMediaPlayerProviderSdoExtensions
    {
        /// <summary>
        /// Lists the 21 providers treated as video; every other value, music providers included,
        /// gives false.
        /// </summary>
        public static bool IsVideo(this EmbedMediaPlayerProviderSdo p)
        {
            switch (p)
            {
                case EmbedMediaPlayerProviderSdo.Youtube:
                case EmbedMediaPlayerProviderSdo.Vimeo:
                case EmbedMediaPlayerProviderSdo.Vine:
                case EmbedMediaPlayerProviderSdo.Dailymotion:
                case EmbedMediaPlayerProviderSdo.MicrosoftStream:
                case EmbedMediaPlayerProviderSdo.Facebook:
                case EmbedMediaPlayerProviderSdo.Ted:
                case EmbedMediaPlayerProviderSdo.Channel9:
                case EmbedMediaPlayerProviderSdo.Damdy:
                case EmbedMediaPlayerProviderSdo.Twitch:
                case EmbedMediaPlayerProviderSdo.Piksel:
                case EmbedMediaPlayerProviderSdo.LiveDigitalEvent:
                case EmbedMediaPlayerProviderSdo.VideoIndexer:
                case EmbedMediaPlayerProviderSdo.Ina:
                case EmbedMediaPlayerProviderSdo.Youku:
                case EmbedMediaPlayerProviderSdo.LinkedInVideo:
                case EmbedMediaPlayerProviderSdo.Wistia:
                case EmbedMediaPlayerProviderSdo.AzureVideo:
                case EmbedMediaPlayerProviderSdo.TikTok:
                case EmbedMediaPlayerProviderSdo.Wedia:
                case EmbedMediaPlayerProviderSdo.Brightcove:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only Youtube and Brightcove support a start position; both also pass the IsVideo check
        /// that runs first.
        /// </summary>
        public static bool SupportStartAt(this EmbedMediaPlayerProviderSdo p)
        {
            if (!p.IsVideo()) return false;

            if (p == EmbedMediaPlayerProviderSdo.Youtube || p == EmbedMediaPlayerProviderSdo.Brightcove)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Twitch is the only provider counted as a gaming stream.
        /// </summary>
        public static bool IsGamingStream(this EmbedMediaPlayerProviderSdo p)
        {
            if (p == EmbedMediaPlayerProviderSdo.Twitch)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Eleven music providers give true; all others, video ones included, fall through to
        /// false.
        /// </summary>
        public static bool IsMusic(this EmbedMediaPlayerProviderSdo p)
        {
            switch (p)
            {
                case EmbedMediaPlayerProviderSdo.Spotify:
                case EmbedMediaPlayerProviderSdo.Deezer:
                case EmbedMediaPlayerProviderSdo.MixCloud:
                case EmbedMediaPlayerProviderSdo.AppleMusic:
                case EmbedMediaPlayerProviderSdo.BandCamp:
                case EmbedMediaPlayerProviderSdo.SoundCloud:
                case EmbedMediaPlayerProviderSdo.Tidal:
                case EmbedMediaPlayerProviderSdo.BandLab:
                case EmbedMediaPlayerProviderSdo.ReverbNation:
                case EmbedMediaPlayerProviderSdo.AmazonMusic:
                case EmbedMediaPlayerProviderSdo.Springcastfm:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// TikTok is portrait and every other provider defaults to landscape.
        /// </summary>
        public static EmbedMediaPlayerFormatSdo GetEmbedFormat(this EmbedMediaPlayerProviderSdo p)
        {
            if (p == EmbedMediaPlayerProviderSdo.TikTok) { return EmbedMediaPlayerFormatSdo.Portrait; }

            return EmbedMediaPlayerFormatSdo.Landscape;
        }

        /// <summary>
        /// TikTok gets two fixed width-by-height pairs, 542x709 and 325x740, both taller than wide.
        /// Other providers get null rather than an empty list. A new list is built on each call, so
        /// callers can change it freely.
        /// </summary>
        public static List<EmbedMediaPlayerRatioSdo> GetEmbedRatios(this EmbedMediaPlayerProviderSdo p)
        {
            if (p == EmbedMediaPlayerProviderSdo.TikTok)
            {
                return new List<EmbedMediaPlayerRatioSdo>
                {
                    new EmbedMediaPlayerRatioSdo
                    {
                        Width = 542,
                        Height = 709
                    },
                    new EmbedMediaPlayerRatioSdo
                    {
                        Width = 325,
                        Height = 740
                    },
                };
            }

            return null;
        }
    }


    /// <summary>
    /// Width and height pair that can be copied with Clone and compared by value.
    /// </summary>
    public class EmbedMediaPlayerRatioSdo : ICloneable
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public object Clone()
        {
            return new EmbedMediaPlayerRatioSdo
            {
                Width = Width,
                Height = Height,
            };
        }

        /// <summary>
        /// Equal when obj is a ratio with the same width and height; null or any other type gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var rto = obj as EmbedMediaPlayerRatioSdo;

            if (rto == null) return false;

            return rto.Width == Width && rto.Height == Height;
        }
    }

    /// <summary>
    /// Describes an embedded player: the provider, embed URL, optional dimensions, free-form string
    /// properties, and whether the app's web view must be used.
    /// </summary>
    public class EmbedMediaPlayerSdo
    {
        /// <summary>
        /// Starts empty, so UpsertProperty and GetProperty need no null check unless a caller
        /// replaces it with null.
        /// </summary>
        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();

        public EmbedMediaPlayerSdo(EmbedMediaPlayerProviderSdo? provider, string embedUrl, bool isPrivateMedia, bool isMainVideoForPostSoc, bool isMainAudioForPostSoc)
        {
            Provider = provider;
            EmbedUrl = embedUrl;
            // The web view is forced for Vimeo and Piksel, and for any private, main-video or
            // main-audio media; e.g. a public Youtube embed that is not main media gets false.
            ForceAppWebViewUsage = (Provider == EmbedMediaPlayerProviderSdo.Vimeo || Provider == EmbedMediaPlayerProviderSdo.Piksel) || isPrivateMedia || isMainVideoForPostSoc || isMainAudioForPostSoc;
            // Forcing portrait for main audio overrides both the dimensions and the provider
            // default in ProviderFormat.
            if (isMainAudioForPostSoc)
            {
                ForcedProviderFormat = EmbedMediaPlayerFormatSdo.Portrait;
            }
        }

        public EmbedMediaPlayerSdo()
        {
        }

        public EmbedMediaPlayerProviderSdo? Provider { get; set; }

        /// <summary>
        /// Enum name as text, or null when no provider is set.
        /// </summary>
        public string ProviderName => Provider?.ToString();

        /// <summary>
        /// Serialised as the enum name rather than its number.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public EmbedMediaPlayerFormatSdo ProviderFormat
        {
            get
            {
                // Resolution order: forced format first, then dimensions, then the provider
                // default, then landscape when there is no provider.
                if (ForcedProviderFormat != null)
                {
                    return ForcedProviderFormat.Value;
                }

                // Both dimensions must be known and positive; e.g. 720x1280 gives portrait, while
                // a square 500x500 gives landscape, since only strictly taller counts.
                if (Width != null && Height != null && Width > 0 && Height > 0)
                {
                    if (Height > Width)
                    {
                        return EmbedMediaPlayerFormatSdo.Portrait;
                    }

                    return EmbedMediaPlayerFormatSdo.Landscape;
                }

                if (Provider == null)
                {
                    return EmbedMediaPlayerFormatSdo.Landscape;
                }
                return Provider.Value.GetEmbedFormat();
            }
            // Setting stores a forced format, so from then on the getter returns it whatever the
            // dimensions or provider.
            set { ForcedProviderFormat = value; }
        }

        /// <summary>
        /// Delegates to GetEmbedRatios, so only TikTok yields ratios; other providers and no
        /// provider give null.
        /// </summary>
        public List<EmbedMediaPlayerRatioSdo> ProviderRatios
        {
            get
            {
                if (Provider == null)
                {
                    return null;
                }

                return Provider.Value.GetEmbedRatios();
            }
        }

        /// <summary>
        /// Left out of JSON; it appears only through ProviderFormat, whose setter writes it back
        /// when that property is deserialised.
        /// </summary>
        [JsonIgnore]
        public EmbedMediaPlayerFormatSdo? ForcedProviderFormat { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }

        public string EmbedUrl { get; set; }
        public bool ForceAppWebViewUsage { get; set; }
        public Guid? MedId { get; set; }


        /// <summary>
        /// Adds the property or overwrites an existing value, so a repeated name keeps the last
        /// value; a null name makes the dictionary throw.
        /// </summary>
        public void UpsertProperty(string name, string val)
        {
            if (Properties.ContainsKey(name))
            {
                Properties[name] = val;
            }
            else
            {
                Properties.Add(name, val);
            }
        }

        /// <summary>
        /// Gives null for an unknown name, so a stored null and a missing name look the same.
        /// </summary>
        public string GetProperty(string name)
        {
            return Properties.ContainsKey(name) ? Properties[name] : null;
        }

    }


    /// <summary>
    /// Describes natively played media: its type, URLs, artist and title, and an optional format
    /// and dimensions; here the format is a plain stored value, not one computed from the
    /// dimensions.
    /// </summary>
    public class NativeMediaPlayerSdo
    {
        public NativeMediaTypeSdo Type { get; set; }
        public string MediaUrl { get; set; }
        public string EmbedMedia { get; set; }
        public string Artist { get; set; }
        public string Title { get; set; }
        public EmbedMediaPlayerFormatSdo? ProviderFormat { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
    }
}
