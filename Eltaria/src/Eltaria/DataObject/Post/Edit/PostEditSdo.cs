using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit
{
    /// <summary>
    /// Edition de post
    /// </summary>
    public class PostEditSdo
    {
        #region Properties

        /// <summary>
        /// L'identifiant du post
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Copie sur laquelle le post est partagé
        /// </summary>
        public Guid CopId { get; set; }

        /// <summary>
        /// Type de post
        /// </summary>
        public PostSocTypeSdo PostSocType { get; set; }

        /// <summary>
        /// Sous-type de post
        /// </summary>
        public PostSocSubtypeSdo? PostSocSubtype { get; set; }

        /// <summary>
        /// Etat actuel de la publication
        /// </summary>
        public PostSocStateSdo PostSocState { get; set; }

        /// <summary>
		/// Author/Person who created the post
		/// </summary>
		public Guid CreatorId { get; set; }

        /// <summary>
        /// Date a partir de laquelle le post est visible
        /// </summary>
        public DateTime? BeginDate { get; set; }

        /// <summary>
        /// Date a partir de laquelle le post n'est plus visible
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Règle de qui aura visibilité sur la publication
        /// </summary>
        public Guid? AudienceRuleId { get; set; }

        /// <summary>
        /// Liste des canaux sur lesquels ce post est publié.
        /// </summary>
        public List<Guid> ChannelList { get; set; } = new List<Guid>();

        /// <summary>
        /// List of public tags used to classify this post.
        /// </summary>
        public List<Guid> PublicTags { get; set; } = new List<Guid>();

        /// <summary>
        /// List of internal (tags not open and usable on the mobile)  tags used to classify this post.
        /// </summary>
        public List<Guid> InternalTags { get; set; } = new List<Guid>();

        /// <summary>
        /// Select the competition to link post to. Null = no linked competition
        /// </summary>
        public Guid? CompetitionId { get; set; }

        /// <summary>
        /// Liste des infos de mise en avant d'une publication.
        /// </summary>
        public PostHighlightingInfoSdo HighlightingInfos { get; set; }

        /// <summary>
        /// Indicates if notifications should be sent to users about the edition/deletion we make in post.
        /// </summary>
        public bool NotifyUsers { get; set; }

        /// <summary>
		/// Refusal note left by admin at post refusal
		/// </summary>
        public string RefusalNote { get; set; }

        #endregion
    }
}
