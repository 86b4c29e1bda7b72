/*
 * Holds the state of an Azure video live stream: primary and alternate RTMP ingest links and keys,
 * the embed URL, IP restrictions, live transcription settings and the last stream event.
 * SetStreamIsReady turns the last event into the ready flag, and GetLiveStreamInfos packs these
 * values into an anonymous object for callers. A companion type carries the configurable live
 * settings as plain values.
 */
namespace Eltaria.DataObject.Media.LiveVideo
{
    using System;

    public class AzureVideoLiveVideoInfosSdo : LiveVideoInfosSdo
    {
        public AzureVideoLiveVideoInfosSdo()
        {
        }

        /// <summary>
        /// Maps liveKey to Key and liveRtmpsLink to RtmpLink, with the alt pair filling the
        /// secondary channel.
        /// </summary>
        public AzureVideoLiveVideoInfosSdo(Guid potId, string name, string status, string embedUrl, string liveKey, string liveRtmpsLink, string altLiveKey, string altLiveRtmpsLink)
        {
            this.PotId = potId;
            this.Name = name;
            this.EmbedUrl = embedUrl;
            this.Status = status;
            this.Key = liveKey;
            this.RtmpLink = liveRtmpsLink;
            this.AltKey = altLiveKey;
            this.AltRtmpLink = altLiveRtmpsLink;
        }

        public override string ProviderName
        {
            get
            {
                return "AzureVideo";
            }
        }

        public override Guid PotId
        {
            get;
            set;
        }

        public override string Name
        {
            get;
            set;
        }

        public string Link { get; set; }

        public string EmbedUrl { get; set; }

        public string RtmpLink { get; set; }

        public string Key { get; set; }

        public string AltRtmpLink { get; set; }

        public string AltKey { get; set; }

        public bool StreamIsReady { get; set; }

        public string StreamLastEvent { get; set; }

        public DateTime StreamLastEventDate { get; set; }

        /// <summary>
        /// Overrides the base default of false, so Azure live entries allow editing.
        /// </summary>
        public override bool CanEditLiveVideoInformations()
        {
            return true;
        }

        public string RtmpIpRestriction { get; set; }

        public string PreviewIpRestriction { get; set; }

        public bool EnableLiveTranscription { get; set; }

        public string LiveTranscriptionLang { get; set; }

        public string HasTrackDiscontinuities { get; set; }

        public void SetStreamIsReady()
        {
            // Only these three events change the flag; any other value, including null, leaves the
            // previous state in place.
            if (this.StreamLastEvent == "CONNECTED" || this.StreamLastEvent == "INGEST_STREAM_RECEIVED")
            {
                this.StreamIsReady = true;
                return;
            }

            if (this.StreamLastEvent == "DISCONNECTED")
            {
                this.StreamIsReady = false;
            }
        }

        public long Id { get; set; }

        public override string Status
        {
            get; set;
        }

        public string SessionId { get; set; }

        #region Implementation of LiveVideoInfosSdo

        /// <summary>
        /// The autoplay argument is ignored; the stored URL is returned as is.
        /// </summary>
        public override string GetEmbedUrl(bool autoplay = true)
        {
            return this.EmbedUrl;
        }

        public override object GetLiveStreamInfos()
        {
            // Property names differ from the fields (LiveEncoderKey for Key, AllowedIps for
            // RtmpIpRestriction), so readers must use these names; each channel flag is true only
            // when its key holds non-whitespace text.
            return new
            {
                LiveRtmpLink = this.RtmpLink,
                LiveEncoderKey = this.Key,
                AltLiveRtmpLink = this.AltRtmpLink,
                AltLiveEncoderKey = this.AltKey,
                HasPrimaryChannel = !string.IsNullOrWhiteSpace(this.Key),
                HasSecondaryChannel = !string.IsNullOrWhiteSpace(this.AltKey),
                StreamIsReady = this.StreamIsReady,
                StreamLastEvent = this.StreamLastEvent,
                StreamLastEventDate = this.StreamLastEventDate,
                AllowedIps = this.RtmpIpRestriction,
                PreviewAllowedIps = this.PreviewIpRestriction,
                EnableLiveTranscription = this.EnableLiveTranscription,
                LiveTranscriptionLang = this.LiveTranscriptionLang
            };
        }

        public override bool LiveStreamInfosAreAvailable()
        {
            // Only the primary channel is required; the alternate link and key may be empty.
            return !string.IsNullOrWhiteSpace(this.RtmpLink) &&
                !string.IsNullOrWhiteSpace(this.Key);
        }

        #endregion Implementation of LiveVideoInfosSdo
    }

    /// <summary>
    /// Carries input and preview IP allow lists and live transcription settings as plain values
    /// with no defaults.
    /// </summary>
    public class LiveConfigurationSdo
    {
        public string InputAllowedIps { get; set; }
        public string PreviewAllowedIps { get; set; }
        public bool EnableLiveTranscription { get; set; }
        public string LiveTranscriptionLang { get; set; }

        public LiveConfigurationSdo()
        {
        }
    }
}
