namespace Eltaria.DataObject.Content.Tiles.UserContents
{
    using System;
    using Eltaria.DataObject.Content.UserContent;
    using Eltaria.DataObject.Media;
    using Eltaria.DataObject.MediaPlayers;
    using Eltaria.DataObject.Post;
    using Eltaria.DataObject.Wall;
    using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;

    /// <summary>
    /// Content tiles linked with user contents (cf. UserContentTypeDiscriminatorSdo)
    /// </summary>
    /// <example>
    /// <code>
    ///     {
    ///         "PostSocType": "usc",
    ///         "PostSocSubtype": "usc_url",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "ExternalContent"
    ///     },
    ///     {
    ///         "PostSocType": "usc",
    ///         "PostSocSubtype": "usc_linkedin_imported",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "UgcLinkedinImported"
    ///     },
    ///     {
    ///         "PostSocType": "usc",
    ///         "PostSocSubtype": "usc_nourl",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "PhotoVideo"
    ///     }
    /// </code>
    /// </example>
    public abstract class BaseUserContentTileSdo : PostSocContentTileSdo
    {
        /// <summary>
        /// Sets ContentType to UserContent for every subclass; subclasses only choose the user
        /// content discriminator and the post type and subtype they serialize with.
        /// </summary>
        public BaseUserContentTileSdo(
            UserContentTypeDiscriminatorSdo userContentType,
            PostSocTypeSdo postSocType,
            PostSocSubtypeSdo? postSocSubType) : base(ContentTypeDiscriminatorSdo.UserContent, postSocType, postSocSubType)
        {
            // Stored after the base constructor has run, so the base class never sees this value
            // during its own construction.
            this.UserContentType = userContentType;
        }

        /// <summary>
        /// UserContentType type discriminator
        /// </summary>
        public UserContentTypeDiscriminatorSdo UserContentType { get; set; }
    }

    /// <example>
    /// <code>
    ///     {
    ///         "PostSocType": "usc",
    ///         "PostSocSubtype": "usc_url",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "ExternalContent",
    ///         "Images": [
    ///             "/images/fallback/usc_url.svgz"
    ///         ],
    ///         "TotalImagesCount": 1,
    ///         "ImageDominantColor": "#cccef2"
    ///     }
    /// </code>
    /// </example>
    public abstract class BaseUserImageContentTileSdo : BaseUserContentTileSdo, IImageContentTileSdo
    {
        /// <summary>
        /// Adds image fields to the user content tile; the discriminators pass through unchanged.
        /// </summary>
        public BaseUserImageContentTileSdo(
            UserContentTypeDiscriminatorSdo userContentType,
            PostSocTypeSdo postSocType,
            PostSocSubtypeSdo? postSocSubType) : base(userContentType, postSocType, postSocSubType)
        {
            // Repeats the assignment the base constructor has already made; it stores the same
            // value again.
            this.UserContentType = userContentType;
        }

        /// <summary>
        /// Image paths or URLs for the tile; the example shows a single fallback image.
        /// </summary>
        public string[] Images { get; set; }

        /// <summary>
        /// A count of images that is set separately from Images and is not derived from its length
        /// here.
        /// </summary>
        public int TotalImagesCount { get; set; }

        public string ImageDominantColor { get; set; }

        /// <summary>
        /// Flags that the Images entries are thumbnails of PDF pages rather than ordinary pictures.
        /// </summary>
        public bool IsPdfPostThumbnails { get; set; }
    }

    /// <example>
    /// <code>
    ///     {
    ///         "ExternalUrl": "https://www.google.fr/",
    ///         "HasVideo": false,
    ///         "VideoInfos": null,
    ///         "HasAudio": false,
    ///         "AudioInfos": null,
    ///         "MediaId": null
    ///     }
    /// </code>
    /// </example>
    public abstract class BaseUserMediaContentTileSdo : BaseUserImageContentTileSdo, IMediaContentTileSdo
    {
        /// <summary>
        /// Adds video and audio details on top of the image fields; used by the external,
        /// photo-video and imported tile types.
        /// </summary>
        public BaseUserMediaContentTileSdo(
            UserContentTypeDiscriminatorSdo userContentType,
            PostSocTypeSdo postSocType,
            PostSocSubtypeSdo? postSocSubType) : base(userContentType, postSocType, postSocSubType)
        {
            // Repeats the assignment made by both base constructors; it stores the same value
            // again.
            this.UserContentType = userContentType;
        }

        /// <summary>
        /// Kept separately from VideoInfos, so the flag and the object are not tied together here;
        /// the example pairs false with null.
        /// </summary>
        public bool HasVideo { get; set; }

        /// <summary>
        /// Declared as the base VideoInfos type, so it can hold an embed, sources or main video
        /// info object.
        /// </summary>
        public VideoInfos VideoInfos { get; set; }

        public bool HasAudio { get; set; }

        public AudioInfos AudioInfos { get; set; }
    }

    /// <summary>
    /// Tile with comment (user is author) + link (preview)
    /// usc_url
    /// </summary>
    /// <example>
    /// <code>
    ///     {
    ///         "PostSocType": "usc",
    ///         "PostSocSubtype": "usc_url",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "ExternalContent"
    ///     }
    /// </code>
    /// </example>
    public class UserExternalContentTileSdo : BaseUserMediaContentTileSdo
    {
        /// <summary>
        /// Parameterless, so a deserializer can build it; the discriminators are fixed at usc /
        /// usc_url / ExternalContent.
        /// </summary>
        public UserExternalContentTileSdo()
            : base(UserContentTypeDiscriminatorSdo.ExternalContent, PostSocTypeSdo.usc, PostSocSubtypeSdo.usc_url)
        {
        }
    }

    /// <summary>
    /// Tile with outside_thought (user is author)
    /// idea
    /// </summary>
    /// <example>
    /// <code>
    ///     {
    ///         "PostSocType": "idea",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "Idea"
    ///     }
    /// </code>
    /// </example>
    public class UserIdeaContentTileSdo : BaseUserContentTileSdo
    {
        /// <summary>
        /// Passes a null subtype because idea tiles have no PostSocSubtype, as the example shows
        /// with no subtype field.
        /// </summary>
        public UserIdeaContentTileSdo()
            : base(UserContentTypeDiscriminatorSdo.Idea, PostSocTypeSdo.idea, null)
        {
        }
    }

    /// <summary>
    /// Tile with comment (user can modify comment)
    /// usc_nourl
    /// </summary>
    /// <example>
    /// <code>
    ///     {
    ///         "PostSocType": "usc",
    ///         "PostSocSubtype": "usc_nourl",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "PhotoVideo"
    ///     }
    /// </code>
    /// </example>
    public class UserPhotoVideoContentTileSdo : BaseUserMediaContentTileSdo
    {
        /// <summary>
        /// Fixes the discriminators at usc / usc_nourl / PhotoVideo.
        /// </summary>
        public UserPhotoVideoContentTileSdo()
            : base(UserContentTypeDiscriminatorSdo.PhotoVideo, PostSocTypeSdo.usc, PostSocSubtypeSdo.usc_nourl)
        {
        }
    }

    /// <summary>
    /// User poll Answer Tile
    /// </summary>
    /// <example>
    /// <code>
    ///     {
    ///         "PostSocType": "poll",
    ///         "PostSocSubtype": "poll_quick_user",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "Poll"
    ///     }
    /// </code>
    /// </example>
    public class UserPollContentTileSdo : BaseUserImageContentTileSdo
    {
        /// <summary>
        /// Fixes the discriminators at poll / poll_quick_user / Poll. It has images but no media
        /// fields.
        /// </summary>
        public UserPollContentTileSdo()
            : base(UserContentTypeDiscriminatorSdo.Poll, PostSocTypeSdo.poll, PostSocSubtypeSdo.poll_quick_user)
        {
        }

        /// <example>
        /// <code>
        ///     {
        ///        "Primary": "#b4deff",
        ///        "PrimaryDarkened20": "#7cb2e4",
        ///        "Secondary": "#4eacff",
        ///        "Tertiary": "#255f92",
        ///        "TertiaryDarkened10": "#0F3554",
        ///        "Textual": "#ccc",
        ///        "Decorative": "#5d5d5d",
        ///        "Custom": "#fff"
        ///    }
        /// </code>
        /// </example>
        public ColorsBaseSdo Colors { get; set; }

        /// <summary>
        /// One entry per answer choice, with the current user's choice and the totals.
        /// </summary>
        public UserPollContentTileAnswerSdo[] Answers { get; set; }

        /// <summary>
        /// MinAnswers and MaxAnswers bound how many answers a participant may pick; nothing here
        /// checks them against each other or against Answers.
        /// </summary>
        public int MinAnswers { get; set; }

        public int MaxAnswers { get; set; }

        /// <summary>
        /// Whether the current user has already answered, which is what IsUserChoice on each answer
        /// depends on.
        /// </summary>
        public bool HasParticipated { get; set; }
    }

    /// <summary>
    /// A single poll option together with its result figures.
    /// </summary>
    public class UserPollContentTileAnswerSdo
    {
        public Guid Id { get; set; }

        public string Answer { get; set; }

        public bool IsUserChoice { get; set; }

        public int AnsweredNumber { get; set; }

        /// <summary>
        /// Whole-number percentage, e.g. 1 of 3 answers gives 33, so rounded values may not add up
        /// to 100.
        /// </summary>
        public int AnsweredPercentage { get; set; }
    }

    /// <summary>
    /// Tile with comment (from API) + link (imported from Linkedin)
    /// usc_linkedin_imported
    /// </summary>
    /// <example>
    /// <code>
    ///     {
    ///         "PostSocType": "usc",
    ///         "PostSocSubtype": "usc_linkedin_imported",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "UgcLinkedinImported"
    ///     }
    /// </code>
    /// </example>
    /// <remarks>
    /// Tile can also be simply a shared event, showing the comment of the creator,
    /// where there are as well: postType
    /// /!\ Not any more related to the new post kpi automation mindset: return source instead /!\
    /// </remarks>
    public class UserUgcLinkedinImportedContentTileSdo : BaseUserMediaContentTileSdo
    {
        /// <summary>
        /// Fixes the discriminators at usc / usc_linkedin_imported / UgcLinkedinImported.
        /// </summary>
        public UserUgcLinkedinImportedContentTileSdo()
            : base(
                UserContentTypeDiscriminatorSdo.UgcLinkedinImported,
                PostSocTypeSdo.usc,
                PostSocSubtypeSdo.usc_linkedin_imported)
        {
        }

        #region ProFDF-269: Same properties as standard tiles for common features
        /// <summary>
        /// Properties related to pdf embeded to document formatter post
        /// </summary>
        public WrappedTiles.Document.WallTilePreviewPdfInfosSdo PreviewPdfInfos { get; set; }

        /// <summary>
        /// Post CTA button (filled if basic post with a link).
        /// </summary>
        public TileCtaLinkButtonSdo CtaButton { get; set; }
        #endregion

        #region Specific properties for user generated content
        /// <summary>
        /// Raw post type text carried as a plain string, not as a discriminator enum.
        /// </summary>
        public string PostType { get; set; }
        #endregion
    }
}
