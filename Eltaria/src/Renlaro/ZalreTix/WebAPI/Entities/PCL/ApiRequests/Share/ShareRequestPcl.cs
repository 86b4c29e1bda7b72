namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Eltaria.DataObject.ApiClients;
    using Eltaria.DataObject.Post.Share.ShareOption;
    using Eltaria.DataObject.SocialNetwork;
    using Eltaria.DataObject.SocialNetwork.User;

    /// <summary>
    /// Request object for <c>Share</c>.
    /// </summary>
    public class ShareRequestPcl
    {
        /// <summary>
        /// Gets or sets the post identifier.
        /// </summary>
        public Guid PotId { get; set; }

        /// <summary>
        /// Gets or sets the channel identifier.
        /// </summary>
        public Guid ChaId { get; set; }

        /// <summary>
        /// Gets or sets the share pop-in request identifier.
        /// </summary>
        public Guid SharePopinReqId { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the post is shared as your own.
        /// </summary>
        public bool IsPostAsYourOwn { get; set; }

        /// <summary>
        /// Gets or sets the PSC (post share context) identifier.
        /// </summary>
        public Guid? PscId { get; set; }

        /// <summary>
        /// Gets or sets the share link for edited mode.
        /// </summary>
        public string ShareItEditedLink { get; set; }

        /// <summary>
        /// Gets or sets the target network.
        /// </summary>
        public string TargetNetwork { get; set; }

        /// <summary>
        /// Gets or sets the version of the share.
        /// </summary>
        public int? ShareVersion { get; set; }

        /// <summary>
        /// Gets or sets how the medias should be displayed when using a Facebook link post.
        /// </summary>
        public MediasDisplayModeSdo MediasDisplayMode { get; set; }

        /// <summary>
        /// Gets or sets the list of medias to display with custom size when using a Facebook link post.
        /// </summary>
        public List<ShareableMediaSdo> Medias { get; set; } = new List<ShareableMediaSdo>();

        /// <summary>
        /// Gets or sets the post share mode (facebook only).
        /// </summary>
        public int PostShareMode { get; set; }

        /// <summary>
        /// Gets or sets the UTC date for defined schedule.
        /// </summary>
        public DateTime? ScheduledForUtc { get; set; }

        /// <summary>
        /// Gets or sets the schedule identifier if post is shared  in schedule.
        /// </summary>
        public Guid? ScheduleId { get; set; }

        /// <summary>
        /// Gets or sets the share time zone if post is shared in schedule.
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// Gets or sets the share target for social account sharing.
        /// Can either be "feed" or "page"
        /// </summary>
        public string SocialAccountShareTarget { get; set; }

        /// <summary>
        /// Gets or sets the executive identifier used to share the post.
        /// </summary>
        public Guid? ExecutiveId { get; set; }

        /// <summary>
        /// Gets or sets the Yammer groups identifier used to share the post in yammer.
        /// </summary>
        public long? YammerGroupId { get; set; }

        /// <summary>
        /// Gets or sets boolean to know if endorsement is enabled.
        /// </summary>
        public bool IsEndorsementEnable { get; set; }

        /// <summary>
        /// Gets or sets the group target identifier to share the post in Teams.
        /// </summary>
        public string GroupTargetId { get; set; }

        /// <summary>
        /// Gets or sets the custom title to overwrite to use when sharing in feed sharing mode
        /// </summary>
        public string CustomTitle { get; set; }

        /// <summary>
        /// Gets or sets the custom description to overwrite to use when sharing in feed sharing mode
        /// </summary>
        public string CustomDescription { get; set; }

        /// <summary>
        /// Gets or sets the custom media link to overwrite to use when sharing in feed sharing mode
        /// </summary>
        public string CustomImage { get; set; }

        /// <summary>
        /// Gets or sets the video media identifier to overwrite as the native media of the post if its a native post, video type
        /// </summary>
        public Guid? NativeVideoMedId { get; set; }

        /// <summary>
        /// Gets or sets the context of the share.
        /// </summary>
        public ActionContextSdo Context { get; set; }

        /// <summary>
        /// Gets or sets the teams share target (Channel or Chat).
        /// </summary>
        public string TeamsShareTarget { get; set; }

        /// <summary>
        /// Gets or sets the list of people to mention
        /// </summary>
        public List<SocialNetworkUserSdo> Mentions { get; set; }

        /// <summary>
        /// Gets or sets the session id which has generated the message
        /// </summary>
        public Guid? SessionPopinIdAI { get; set; }

        /// <summary>
        /// Gets or sets the status of the AI content usage
        /// </summary>
        public bool ContentGeneratedHasBeenUsed { get; set; }
    }
}
