/*
 * Holds technical properties of a media file: duration, video size before and after rotation,
 * frame rate, bitrates, codecs and audio channels.
 */
using System;
using Eltaria.DataObject.MediaInfo;

namespace Eltaria.DataObject.Media
{
    public class MediaInfoSdo
    {
        public TimeSpan? Duration { get; set; }
        public int? VideoWidth { get; set; }
        public int? VideoHeight { get; set; }
        public double? Framerate { get; set; }
        public string VideoResolution { get; set; }
        public double? VideoBitrate { get; set; }
        public double? AudioBitrate { get; set; }
        public double? AudioSampleRate { get; set; }
        public string ContainerFormat { get; set; }
        public string Codec { get; set; } // Video Codec
        public bool VideoHasRotation { get; set; }
        public int? VideoWidthAfterRotation { get; set; }
        public int? VideoHeightAfterRotation { get; set; }
        public int AudioChannels { get; set; }
        public string AudioCodec { get; set; }
        public bool HasAudio()
        {
            // A comparison with a null AudioBitrate is false, so any one field can signal audio.
            // Null bitrate, 2 channels and no codec gives true; all null, zero or empty gives
            // false.
            return AudioBitrate >= 1 || AudioChannels >= 1 || !string.IsNullOrEmpty(AudioCodec);
        }
    }
}
