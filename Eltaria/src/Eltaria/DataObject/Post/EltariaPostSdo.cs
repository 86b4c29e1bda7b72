using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Eltaria.DataObject.Campaign;
using Eltaria.DataObject.EnumObjects;
using Eltaria.DataObject.Ipuo3rd;
using Eltaria.DataObject.Kpi;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.MediaPlayers;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Cta;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.Post.Educational;
using Eltaria.DataObject.Post.FacialCheck;
using Eltaria.DataObject.Post.FlashPoll;
using Eltaria.DataObject.Post.Live;
using Eltaria.DataObject.Post.ParentPost;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.Post.TikTok;
using Eltaria.DataObject.Post.Twitter;
using Eltaria.DataObject.Skills;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialAccount;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.User;
using Eltaria.DataObject.Wall;
using Eltaria.DataObject.Bookmark;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Competition;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Post
{
    /// <summary>
    /// Post as sent to clients, flattening media, sharing, reactions, questionnaire and
    /// read-confirmation data into one object. Most members are plain settable values; only the
    /// Has* methods, GetUrl and ForceMustRead compute anything.
    /// </summary>
    public class EltariaPostSdo
    {
        /// <summary>
        /// ID du post
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Clé du post
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// ID du client
        /// </summary>
        public Guid CompanyId { get; set; }

        /// <summary>
        /// Type du social network possédant le post
        /// </summary>
        public string SocialNetworkType { get; set; }

        /// <summary>
        /// date de création du post
        /// </summary>
        public DateTime CreateAt { get; set; }

        /// <summary>
        /// Date the post is published. CreateAt, not this date, is the base for the must-read
        /// deadline in ForceMustRead.
        /// </summary>
        public DateTime PublicationDate { get; set; }

        /// <summary>
        /// Null when the post has no end date.
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Titre du post
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Titre du poste contenant des tag Html
        /// </summary>
        public string TitleHtml { get; set; }

        /// <summary>
        /// Contenu du post
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Contenu du post en html eltaria (images en cliquables)
        /// </summary>
        [Obsolete]
        public string Html { get; set; }

        /// <summary>
        /// Markup
        /// </summary>
        public string Markdown { get; set; }

        /// <summary>
        /// Contenu du post (si différent du Text) résumé mis en place depuis Twitter.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Texte de pré-remplissage du modal de partage twitter.
        /// </summary>
        [Obsolete("prefill non permis")]
        public string TwitterPrefillShareText
        {
            // Always returns an empty string and has no setter, so clients never receive prefill
            // text.
            get { return string.Empty; }
        }

        /// <summary>
        /// User facing url of the original post on the source network.
        /// </summary>
        public string PostUrl { get; set; }

        /// <summary>
        /// Url original soumise par l'auteur d'un post
        /// </summary>
        public string SubmittedUrl { get; set; }

        /// <summary>
        /// Url dela photo du post
        /// </summary>
        [Obsolete("Prefer ContentImageInfos")]
        public string ContentImageUrl { get; set; }

        /// <summary>
        /// Url dela thumbnail de la photo du post
        /// </summary>
        public string ContentImageThumbnailUrl { get; set; }

        /// <summary>
        /// Contient une vidéo ?
        /// </summary>
        [Obsolete]
        public bool IsVideo { get; set; }

        /// <summary>
        /// Contient un audio ?
        /// </summary>
        public bool IsAudio { get; set; }

        /// <summary>
        /// Devrait disparaitre
        /// </summary>
        public string SiteName { get; set; }

        /// <summary>
        /// Devrait disparaitre
        /// </summary>
        public CampaignSdo Campaign { get; set; }

        /// <summary>
        /// Debrait disparaitre
        /// </summary>
        [Obsolete]
        public Guid CampaignId { get; set; }

        /// <summary>
        /// Debrait disparaitre
        /// </summary>
        [Obsolete]
        public bool IsPinned { get; set; }

        /// <summary>
        /// Compte propriétaire du post
        /// ex :  "@nomDuCompte"  pour facebook et twitter
        /// </summary>
        public string SocialAccount { get; set; }

        /// <summary>
        /// Nom d'affichage du compte
        /// ex :  "facebook", "nomDuCompte"
        /// </summary>
        public string SocialAccountDisplayName { get; set; }

        /// <summary>
        /// Type du compte pour le réseau social
        /// ex :  "profile" "page"
        /// </summary>
        public SocialAccountTypeSdo SocialAccountType { get; set; }

        /// <summary>
        /// URL vers le compte du réseau social
        /// ex :  "www.facebook.com/CeCompte
        /// </summary>
        public string AccountUrl { get; set; }

        /// <summary>
        /// URL de l'image du compte
        /// Image associé posée par l'utilisateur sur le reseau sociale
        /// ex :  "http://www.facebook.com/CeCompte1.jpg
        /// </summary>
        public string AccountProfilePicture { get; set; }

        /// <summary>
        /// Déssuet donner cas par cas sur posteString
        /// Doit on pouvoir "liker" le post
        /// </summary>
        [Obsolete]
        public bool IsLikeable { get; set; }

        /// <summary>
        /// Peut on partager le post
        /// </summary>
        public bool IsShareable { get; set; }

        /// <summary>
        /// is shareable  in site
        /// </summary>
        public bool IsShareableInternally { get; set; }


        /// <summary>
        /// Infos concernant l'affichage du bouton de partage
        /// </summary>
        public TileShareButtonInfosSdo ShareButtonInfos { get; set; }

        /// <summary>
        /// Post qui compte une page interne ?
        /// </summary>
        public bool HasInternalContent { get; set; }

        /// <summary>
        /// Est ce qu'un poste peut recevoir des commentaires?
        /// </summary>
        public bool CanHaveComments { get; set; }

        /// <summary>
        /// Est ce qu'un poste peut recevoir des likes?
        /// </summary>
        public bool CanHaveLikes { get; set; }

        /// <summary>
        /// Est ce qu'un poste peut etre envoyé par email
        /// </summary>
        public bool CanBeSentByMail { get; set; }

        /// <summary>
        /// Est ce qu'un poste peut etre imprimé
        /// </summary>
        public bool CanBePrinted { get; set; }

        /// <summary>
        /// Est ce qu'il des l'information qu'un poste peut etre soumit a un social action
        /// </summary>
        public bool HasSocialAction { get; set; }

        /// <summary>
        /// Est ce que le post est partagé
        /// </summary>
        public Dictionary<string, bool> WallIsSharedOn { get; set; }

        /// <summary>
        /// Est ce que le post est like
        /// </summary>
        public Dictionary<string, bool> WallIsLikedOn { get; set; }

        /// <summary>
        /// Est ce que le post est commenté
        /// </summary>
        public Dictionary<string, bool> WallIsCommentedOn { get; set; }

        /// <summary>
        /// Est ce que le post est programmé sur le wall
        /// </summary>
        public Dictionary<string, ScheduleInfoSdo> WallIsScheduledOn { get; set; }

        /// <summary>
        ///  information de programmation en cas de programmation sur le même créneau pour tous les réseaux
        /// </summary>
        public ScheduleInfoSdo DistinctScheduleInfo { get; set; }

        /// <summary>
        /// Quelles actions peuvent etre exécuté sur le wall
        /// </summary>
        public IEnumerable<SocialPostButtonSdo> WallAvailableActions { get; set; }

        /// <summary>
        /// Still read by HasImage, so an image set only here still counts as an image.
        /// </summary>
        [Obsolete("Utiliser MediaList")]
        public ImageAccessSdo ContentImageInfos { get; set; }

        /// <summary>
        /// s'agit il d'un gif
        /// </summary>
        public bool IsGif { get; set; }

        /// <summary>
        /// s'agit il d'un tik tok
        /// </summary>
        public bool IsMedia { get; set; }

        /// <summary>
        /// Together with NativeMediaPlayers, this drives HasVideo; the VideoFiles list is not
        /// consulted.
        /// </summary>
        public List<EmbedMediaPlayerSdo> EmbedMediaPlayers { get; set; }

        public List<NativeMediaPlayerSdo> NativeMediaPlayers { get; set; }

        /// <summary>
        /// True when either player list has at least one entry. A null list counts as empty, so it
        /// never throws when a list is unset.
        /// </summary>
        public bool HasVideo()
        {
            return EmbedMediaPlayers?.Any() == true || NativeMediaPlayers?.Any() == true;
        }

        /// <summary>
        /// Based only on AudioFiles. IsAudio and MainAudio are not consulted, and a null list gives
        /// false.
        /// </summary>
        public bool HasAudio()
        {
            return AudioFiles?.Any() == true;
        }

        public IEnumerable<MediaGalleryItemSdo> MediaList { get; set; }

        /// <summary>
        /// True if any of the obsolete image fields holds non-blank text, or MediaList holds an
        /// item of type Image. Whitespace-only URLs do not count, and a null ContentImageInfos or
        /// MediaList gives false instead of throwing.
        /// </summary>
        public bool HasImage()
        {
            return
                !string.IsNullOrWhiteSpace(ContentImageUrl)
                || !string.IsNullOrWhiteSpace(ContentImageThumbnailUrl)
                || !string.IsNullOrWhiteSpace(ContentImageInfos?.Url)
                || (MediaList?.Any(m => m.Type == MediaGalleryItemType.Image) == true);
        }

        /// <summary>
        /// Donne la position d'aligement du cadre pour l'image de fond
        /// </summary>
        public bool IsRightAlign { get; set; }

        public bool IsInternalContent { get; set; }

        /// <summary>
        /// Compteur de commentaire pour le poste
        /// </summary>
        public int CommentNumber { get; set; }

        /// <summary>
        /// Compteur de likes pour le poste
        /// </summary>
        public int LikeNumber { get; set; }

        /// <summary>
        /// Réaction de l'utilisateur courant sur ce poste
        /// </summary>
        public PostAndCommentReactionTypeSdo? MyReaction { get; set; }

        /// <summary>
        /// Statistique du nombre de réactions par type pour ce contenu
        /// </summary>
        public Dictionary<PostAndCommentReactionTypeSdo, int> ReactionsCountPerType { get; set; }

        /// <summary>
        /// Media-center type of the post, as an enum value from the shared media types.
        /// </summary>
        public MediaCenterTypeSdo MediaCenterType { get; set; }

        /// <summary>
        /// Texte pour le partage sur Twitter
        /// </summary>
        public string TweetShareText { get; set; }

        /// Infos concernant les publications externes
        public SubmittedUrlInfosSdo SubmittedUrlInfos { get; set; }

        /// <summary>
        /// Type du poste
        /// </summary>
        public PostSocSubtypeSdo? PostSocSubType { get; set; }

        /// <summary>
        /// Type du poste
        /// </summary>
        public PostSocTypeSdo? PostSocType { get; set; }

        /// <summary>
        /// Id du createur du poste
        /// GetCreatedPosts
        /// </summary>
        public Guid? PostSocCreatorId { get; set; }

        /// <summary>
        /// Pin flag separate from the obsolete IsPinned.
        /// </summary>
        public bool IsPocPinned { get; set; }

        /// <summary>
        /// Auteur du poste
        /// </summary>
        public string PostSocAuthor { get; set; }

        /// <summary>
        /// Id du contenu du poste
        /// </summary>
        public Guid ? PostSocContentId { get; set; }

        /// <summary>
        /// Categories attached to the post.
        /// </summary>
        public IEnumerable<CategoryLightSdo> CategoryList { get; set; }

        /// <summary>
        /// Channel ids mapped to a string value; ChannelIds lists ids only.
        /// </summary>
        public IDictionary<Guid, string> Channels { get; set; }

        /// <summary>
        /// When true, the post is shown only for its required category.
        /// </summary>
        public bool IsDisplayForCategoryRequired { get; set; }

        /// <summary>
        /// Actions available on the wall for the platform itself, kept apart from per-network
        /// WallAvailableActions.
        /// </summary>
        public IEnumerable<SocActionTypeSdo> WallEltariaActions { get; set; }

        /// <summary>
        /// Prefers the URL submitted by the author and falls back to PostUrl. An empty string
        /// counts as absent, so an empty SubmittedUrl yields PostUrl, which may itself be null.
        /// </summary>
        public string GetUrl()
        {
            return string.IsNullOrEmpty(SubmittedUrl) ? PostUrl : SubmittedUrl;
        }

        /// <summary>
        /// Direct link to the post.
        /// </summary>
        public string DirectPostLink { get; set; }

        public string EmbedlyContent { get; set; }

        /// <summary>
        /// Tells whether the Embedly fields carry extracted content.
        /// </summary>
        public bool HasEmbedlyExtract { get; set; }

        public string EmbedlyUrl { get; set; }

        /// <summary>
        /// This flag and the one below control the related-media block and its counter separately.
        /// </summary>
        public bool IsRelatedMediaDisplayOn { get; set; }

        public bool IsRelatedMediaCountDisplayOn { get; set; }

        public IEnumerable<RelatedMediaSdo> RelatedMedias { get; set; }

        /// <summary>
        /// Display parameters per key, kept only for older clients.
        /// </summary>
        [Obsolete]
        public Dictionary<String, SharePopinDisplayParamsSdo> SharePopinDisplayParams { get; set; }

        public IEnumerable<CreatedContentDescriptionSdo> CreatedContentDescriptions { get; set; }

        /// <summary>
        /// Only one of QuizzInfos, PollInfos, FlashPollInfos or CtaInfos is expected to matter for
        /// a given post type, but nothing here enforces that.
        /// </summary>
        public EltariaPostQuizzSdo QuizzInfos { get; set; }

        public EltariaPostPollSdo PollInfos { get; set; }

        public FlashPollSdo FlashPollInfos { get; set; }

        public EltariaPostCtaSdo CtaInfos { get; set; }
        /// <summary>
        /// Bookmark state for the current user.
        /// </summary>
        public BookmarkSdo BookmarkInfos { get; set; }

        [Obsolete("on introduit désormais ParentPost => global plutôt qu'un champs par réseau social")]
        public QuotedTweetInfosSdo QuotedTweetInfos { get; set; }

        /// <summary>
        /// Replaces QuotedTweetInfos as a network-independent reference to a quoted or parent post.
        /// </summary>
        public EltariaPostParentSdo ParentPost { get; set; }

        /// <summary>
        /// Signifie que le contenu est certifié comme étant émis par l'entreprise (mis de coté un temps la par le père noël en attendant sont utilisation possible partout)
        /// </summary>
        public bool IsOfficial { get; set; }

        /// <summary>
        /// IsTranslated and OriginalCulture describe the text as sent; IsTranslatable only says a
        /// translation may be asked for.
        /// </summary>
        public bool IsTranslatable { get; set; }

        public bool IsTranslated { get; set; }

        public string OriginalCulture { get; set; }

        /// <summary>
        /// Publication details for posts created on the platform.
        /// </summary>
        public PostSocPublishDetailSdo PostSocPublishDetail { get; set; }
        // NEW POST PRESENTATION

        /// <summary>
        /// contient un tag  meta indiquant que le post est récupérable en tant que texte et retournable en texte
        /// </summary>
        public bool IsExtractRetrievePossible { get; set; }

        /// <summary>
        /// Extracted article content, used with IsExtractRetrievePossible.
        /// </summary>
        public ArticleExtractSdo ArticleExtract { get; set; }

        public PostSocLiveEventInfosSdo LiveInfos { get; set; }

        /// <summary>
        /// réseau cible diffusé par flux
        /// </summary>
        public SocialNetworkNameSdo? TargetNework { get; set; }

        /// <summary>
        /// Match details attached to the post.
        /// </summary>
        public PostSocMatchSdo MatchInfos { get; set; }

        /// <summary>
        /// Indique que le post provient de twitter periscope
        /// Ce champs sert à identifier que le diffusion wall ou post est l'image utilisateur originanle
        /// ou l'image preview d'un tweet citant dans le webhook tweet
        /// Il permet aussi de formater correctement le post dans le webhook périscope
        /// </summary>
        public bool IsTwitterPeriscope { get; set; }

        /// <summary>
        /// etat du post
        /// </summary>
        public PostSocStateSdo? State { get; set; }

        /// <summary>
        /// Liste des IDs des chaines auxquelles le postest lié
        /// </summary>
        public IEnumerable<Guid> ChannelIds { get; set; }

        /// <summary>
        /// Media chained to the post, alongside MediaList.
        /// </summary>
        public ChainedMediaAccessListSdo ChainedMedias { get; set; }

        public MainVideoInfosSdo MainVideo { get; set; }

        public MainAudioInfosSdo MainAudio { get; set; }

        /// <summary>
        /// Set once the current user has confirmed reading.
        /// </summary>
        public bool IsReadReceiptDone { get; set; }

        /// <summary>
        /// Number of days after CreateAt before reading is forced. Null disables forcing; 0 forces
        /// as soon as CreateAt is in the past.
        /// </summary>
        public int? MustReadAfter { get; set; }

        /// <summary>
        /// Computed on each read and never serialized back. Example: CreateAt on the 1st and
        /// MustReadAfter = 3 gives true from the 4th after the creation time, unless
        /// IsReadReceiptDone is set. It compares against local DateTime.Now, so the result depends
        /// on the Kind of CreateAt.
        /// </summary>
        public bool ForceMustRead { get { return !IsReadReceiptDone && MustReadAfter.HasValue && this.CreateAt.AddDays(MustReadAfter.Value) < DateTime.Now; } }

        /// <summary>
        /// Independent of ForceMustRead; this flag is set, not computed.
        /// </summary>
        public bool MustRead { get; set; }

        /// <summary>
        /// Asks for a deeper read confirmation than MustRead.
        /// </summary>
        public bool MustDeepRead { get; set; }

        /// <summary>
        /// Label for the read-confirmation button.
        /// </summary>
        public string MustReadButtonText { get; set; }

        /// <summary>
        /// The only source for HasAudio.
        /// </summary>
        public List<AudioFileSdo> AudioFiles { get; set; }

        public List<VideoFileSdo> VideoFiles { get; set; }

        /// <summary>
        /// Header block for the newer post presentation.
        /// </summary>
        public PostHeaderSdo Header { get; set; }

        public bool CanPreviewPdf { get; set; }

        /// <summary>
        /// The two PDF fields below apply only when the post carries a PDF; PdfPagesCount is 0
        /// otherwise.
        /// </summary>
        public bool IsPdfPostThumbnails { get; set; }

        public int PdfPagesCount { get; set; }

        /// <summary>
        /// Call-to-action button shown on the tile.
        /// </summary>
        public TileCtaLinkButtonSdo CtaButton { get; set; }
    }

    /// <summary>
    /// One action button for one network on the wall. It uses public fields, which Newtonsoft.Json
    /// serializes like properties.
    /// </summary>
    public class SocialPostButtonSdo
    {
        /// <summary>
        /// The only constructor takes every field, so Newtonsoft.Json deserializes this by matching
        /// parameter names.
        /// </summary>
        public SocialPostButtonSdo(SocialNetworkNameSdo network, SocialButtonTypeSdo type, SocialButtonStateSdo state, string reactionType, string text, bool isHighlighted)
        {
            Network = network;
            Type = type;
            State = state;
            ReactionType = reactionType;
            Text = text;
            IsHighlighted = isHighlighted;
        }

        public SocialNetworkNameSdo Network;
        public SocialButtonStateSdo State;
        public SocialButtonTypeSdo Type;
        public string ReactionType;
        public string Text;
        public bool IsHighlighted;
    }

    /// <summary>
    /// Per-network counters for a post.
    /// </summary>
    public class PostNetworkStatSdo
    {
        public Guid SocialNetworkId { get; set; }

        public string SocialNetworkName { get; set; }

        public string SocialNetworkDisplayName { get; set; }

        public bool IsEltaria { get; set; }

        public int NbComment { get; set; }

        public int NbShare { get; set; }

        public int NbLike { get; set; }

        public int Reach { get; set; }

        public int InternalViewsCount { get; set; }

        public int HitCount { get; set; }

        /// <summary>
        /// The platform's own network always reports stats, even with all counters at zero.
        /// Comments, Reach and InternalViewsCount are ignored here, so a network with only comments
        /// reports no stats.
        /// </summary>
        public bool HaveStats()
        {
            return IsEltaria || NbShare > 0 || NbLike > 0 || HitCount > 0;
        }
    }

    /// <summary>
    /// Renvoi les stats de lecture d'un post de type LecturePost
    /// </summary>
    public class PostSocReadReceiptStatsSdo
    {
        /// <summary>
        /// NbReadAmongTarget counts only targeted users who read, while NbRead may also include
        /// readers outside the target.
        /// </summary>
        public int NbRead { get; set; }
        public int NbTargeted { get; set; }
        public int NbNotRead { get; set; }
        public int NbReadAmongTarget { get; set; }
    }

    /// <summary>
    /// Contient un nombre restreint d'info du post pour le datawerehouse
    /// </summary>
    public class PostSocStatsSdo
    {
        /// <summary>
        /// Reduced post data, used only for statistics export.
        /// </summary>
        public bool IsEltariaPost { get; set; }
        public Guid AuthorId { get; set; }
        public PostSocTypeSdo PostSocType { get; set; }

        public IEnumerable<Guid> ChanIds { get; set; }

        public bool IsReadReceipt { get; set; }

        public PostDisplayTypeSdo DisplayType { get; set; }
    }

    /// <summary>
    /// Link-preview data for an externally submitted URL.
    /// </summary>
    public class SubmittedUrlInfosSdo
    {
        public string Title { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
        public string WebSiteDomain { get; set; }
    }

    /// <summary>
    /// Text and icon of the share button on a tile; ColoredButtonText is the variant shown on the
    /// colored button.
    /// </summary>
    public class TileShareButtonInfosSdo
    {
        public string Text { get; set; }
        public PictoShareButtonSdo Icon { get; set; }
        public string ColoredButtonText { get; set; }
    }
}
