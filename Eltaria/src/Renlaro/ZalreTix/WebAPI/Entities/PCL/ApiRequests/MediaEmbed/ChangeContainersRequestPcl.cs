using System;
using System.Collections.Generic;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.Embed;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.MediaEmbed
{
    /// <summary>
    /// Requetes de changement de configuration des conteneurs
    /// </summary>
    public class ChangeContainersRequestPcl
    {
        /// <summary>
        /// La configuration toutes plateformes confondus de la video
        /// </summary>
        public PlatformVideoConfigSdo PlatformVideoConfig { get; set; }

        /// <summary>
        /// Le type du fournisseur privé
        /// </summary>
        public EmbedMediaProviderSdo? PrivateProvider { get; set; }

        /// <summary>
        /// L'id de l'élément fournisseur privé
        /// </summary>
        public Guid? PrivateMepId { get; set; }

        /// <summary>
        /// L'id du conteneur pour le non public
        /// </summary>
        public string PrivateContainerId { get; set; }

        /// <summary>
        /// Le type du fournisseur public
        /// </summary>
        public EmbedMediaProviderSdo? PublicProvider { get; set; }

        /// <summary>
        /// L'id de l'élément fournisseur public
        /// </summary>
        public Guid? PublicMepId { get; set; }

        /// <summary>
        /// L'id du conteneur pour le public
        /// </summary>
        public string PublicContainerId { get; set; }

        /// <summary>
        /// Target transcript languages for admin media, one list per source.
        /// </summary>
        public List<string> TranscriptTargetLangsAdmin { get; set; }
        public List<string> TranscriptTargetLangsUgc { get; set; }
        /// <summary>
        /// Target transcript languages for MediaDrive media.
        /// </summary>
        public List<string> TranscriptTargetLangsMediaDrive { get; set; }
        /// <summary>
        /// Turns transcripts on or off for admin media.
        /// </summary>
        public bool TranscriptEnabledForAdmin { get; set; }
        public bool TranscriptEnabledForUgc { get; set; }

        /// <summary>
        /// Indique si la UGC doit attendre la génération du transcript avant d'être visible
        /// </summary>
        public bool WaitForTranscriptUgcEnabled { get; set; }

        /// <summary>
        /// Indique si la Admin doit attendre la génération du transcript avant d'être visible
        /// </summary>
        public bool WaitForTranscriptAdminEnabled { get; set; }
        /// <summary>
        /// Non publiées, publiees, AiTextTrack, AiChapters, AiSummaryTextTrackToDescription, CheckContentOnProcess, Encodings
        /// </summary>
        public bool WaitForAllEncodingsUgcEnabled { get; set; }

        /// <summary>
        /// Non publiées, publiees, AiTextTrack, AiChapters, AiSummaryTextTrackToDescription, CheckContentOnProcess, Encodings,
        /// </summary>
        public bool WaitForAllEncodingsAdminEnabled { get; set; }
        /// <summary>
        /// Turns transcripts on or off for MediaDrive media.
        /// </summary>
        public bool TranscriptEnabledForMediaDrive { get; set; }
        /// <summary>
        /// Turns on automatic summary of the text track into the description, separately for admin
        /// and for UGC.
        /// </summary>
        public bool EnableIAVideoAutoSummarizeTextTrackToDescriptionForAdmin { get; set; }
        public bool EnableIAVideoAutoSummarizeTextTrackToDescriptionForUGC { get; set; }
    }
}
