/*
 * Defines the call-to-action tiles: one base class and four concrete kinds. The base constructor
 * fixes ContentType to Cta and PostSocType to cta, and stores the CTA kind. Each subclass's
 * parameterless constructor pins one pair of CtaType and PostSocSubtype. Only the event tile adds
 * its own data: bonus points, a link and its own Colors.
 */
namespace Eltaria.DataObject.Content.Tiles.Ctas
{
    using Eltaria.DataObject.Content.Ctas;
    using Eltaria.DataObject.Content.Tiles.PostSocTiles;
    using Eltaria.DataObject.Post;

    /// <example>
    /// <code>
    ///     {
    ///         "Ayphen_ID": "132983-bbda6baa-8930-4f26-93c3-3978bb24e149",
    ///         "Creator_ID": { "UUID": "100519" },
    ///         "ChannelId": { "UUID": "83745" },
    ///         "CategoryId": {
    ///             "UUID": [ "5b3cb012-591e-4d57-97d3-64137685c0ff" ]
    ///         },
    ///         "CreatedDate": "2021-03-15T14:52:20.0000000Z",
    ///         "PostType": "usc_poll",
    ///         "ContentType": "UserContent",
    ///         "UserContentType": "Poll",
    ///         "ListImages": [
    ///             "https://mmssondemand.linkedin.com/mediassDocumentImage_91fde99e-dea2-4e16-bc11-29b38a24c270-0@1200xbfgodfield1200/pdfSmall.jpeg?e=1615888800&v=beta&t=<token>"
    ///         ],
    ///         "DocumentType": "",
    ///         "DocImageSmallUrl": "https://mmssondemand.linkedin.com/mediassDocumentImage_91fde99e-dea2-4e16-bc11-29b38a24c270-0@1200xbfgodfield1200/pdfSmall.jpeg?e=1615888800&v=beta&t=<token>",
    ///         "DocImageMidUrl": "https://mmssondemand.linkedin.com/mediassDocumentImage_91fde99e-dea2-4e16-bc11-29b38a24c270-0@1200xbfgodfield1200/pdfSmall.jpeg?e=1615888800&v=beta&t=<token>",
    ///         "DocImageLargeUrl": "https://mmssondemand.linkedin.com/mediassDocumentImage_91fde99e-dea2-4e16-bc11-29b38a24c270-0@1200xbfgodfield1200/pdfSmall.jpeg?e=1615888800&v=beta&t=<token>",
    ///         "ImgDominantColor": "#ffffff",
    ///         "Reactions": {
    ///             "PostLike": 0,
    ///             "PostLove": 0,
    ///             "PostClap": 0,
    ///             "PostDislike": 0,
    ///             "PostNone": 0
    ///         },
    ///         "CommentCount": 0,
    ///         "Provider": null,
    ///         "HasInsights": false,
    ///         "Colors": null,
    /// 
    ///         "Shortcut": "cta_invite",
    ///         "PostSocType": "cta",
    ///         "PostSocSubtype": "cta_invite",
    ///         "ContentType": "Cta",
    ///         "CtaType": "Invitation"
    ///     }
    /// </code>
    /// </example>
    public class BaseCtaContentTileSdo : PostSocImageContentTileSdo
    {
        /// <summary>
        /// Every CTA tile reaches the base with ContentType Cta and PostSocType cta; only the
        /// nullable subtype varies. For example, CtaInvitationContentTileSdo passes Invitation and
        /// cta_invite, giving ContentType Cta, PostSocType cta, PostSocSubtype cta_invite and
        /// CtaType Invitation, as in the example above.
        /// </summary>
        public BaseCtaContentTileSdo(CtaContentTypeDiscriminatorSdo ctaType, PostSocSubtypeSdo? postSocSubType) : base(ContentTypeDiscriminatorSdo.Cta, PostSocTypeSdo.cta, postSocSubType)
        {
            this.CtaType = ctaType;
        }

        /// <summary>
        /// Has a public setter, so it can be changed after construction without the subtype
        /// changing with it.
        /// </summary>
        public CtaContentTypeDiscriminatorSdo CtaType { get; set; }

        /// <summary>
        /// Virtual so that the event tile can override it.
        /// </summary>
        public virtual ColorsBaseSdo Colors { get; set; }
    }

    /// <summary>
    /// The event CTA adds award and points counts and a link to the common CTA data.
    /// </summary>
    public class CtaEventContentTileSdo : BaseCtaContentTileSdo
    {
        /// <summary>
        /// Pairs CtaType Event with subtype cta_event.
        /// </summary>
        public CtaEventContentTileSdo()
            : base(CtaContentTypeDiscriminatorSdo.Event, PostSocSubtypeSdo.cta_event)
        {
        }

        public int AwardedBonus { get; set; }

        public int BonuslyPoints { get; set; }

        public int PanopliPoints { get; set; }

        public string Link { get; set; }

        /// <summary>
        /// Redeclares the auto-property, so the event tile keeps Colors in its own backing store,
        /// and reads through a base reference still reach this override.
        /// </summary>
        public override ColorsBaseSdo Colors { get; set; }
    }

    public class CtaInvitationContentTileSdo : BaseCtaContentTileSdo
    {
        public CtaInvitationContentTileSdo()
            : base(CtaContentTypeDiscriminatorSdo.Invitation, PostSocSubtypeSdo.cta_invite)
        {
        }
    }

    public class CtaMobileContentTileSdo : BaseCtaContentTileSdo
    {
        public CtaMobileContentTileSdo()
            : base(CtaContentTypeDiscriminatorSdo.Mobile, PostSocSubtypeSdo.cta_mobile)
        {
        }
    }

    /// <summary>
    /// The SuggestContent kind is paired with subtype cta_usc, not a cta_suggest value.
    /// </summary>
    public class CtaSuggestContentTileSdo : BaseCtaContentTileSdo
    {
        public CtaSuggestContentTileSdo()
            : base(CtaContentTypeDiscriminatorSdo.SuggestContent, PostSocSubtypeSdo.cta_usc)
        {
        }
    }
}
