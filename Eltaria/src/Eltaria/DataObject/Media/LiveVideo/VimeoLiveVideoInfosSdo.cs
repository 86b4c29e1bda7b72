/*
 * Holds the state of a Vimeo live stream: its URI, embed URL, status and a single RTMP ingest link
 * and key, exposed through the common live video contract. It has no alternate channel and keeps
 * the base class rule that live information cannot be edited.
 */
namespace Eltaria.DataObject.Media.LiveVideo
{
    using System;

    public class VimeoLiveVideoInfosSdo : LiveVideoInfosSdo
    {
        public VimeoLiveVideoInfosSdo()
        {
        }

        /// <summary>
        /// Sets Uri rather than Name, so Name stays null after this constructor.
        /// </summary>
        public VimeoLiveVideoInfosSdo(Guid potId, string uri, string status, string embedUrl, string liveKey, string liveRtmpsLink)
        {
            this.PotId = potId;
            this.Uri = uri;
            this.EmbedUrl = embedUrl;
            this.Status = status;
            this.Key = liveKey;
            this.RtmpLink = liveRtmpsLink;
        }

        public override string ProviderName
        {
            get
            {
                return "Vimeo";
            }
        }

        public override Guid PotId
        {
            get; set;
        }
        public override string Name
        {
            get; set;
        }

        public string Uri { get; set; }

        public string Link { get; set; }

        public string EmbedUrl { get; set; }

        public string RtmpLink { get; set; }

        public string Key { get; set; }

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
            // These names (RtmpLink, Key) differ from the LiveRtmpLink and LiveEncoderKey the
            // Azure variant returns, so a consumer reading both providers sees two shapes.
            return new
            {
                RtmpLink = this.RtmpLink,
                Key = this.Key,
                HasPrimaryChannel = !string.IsNullOrWhiteSpace(this.Key)
            };
        }

        public override bool LiveStreamInfosAreAvailable()
        {
            return !string.IsNullOrWhiteSpace(this.RtmpLink) &&
                !string.IsNullOrWhiteSpace(this.Key);
        }

        #endregion Implementation of LiveVideoInfosSdo
    }
}
