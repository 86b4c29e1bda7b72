using System;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Post.PostSoc.Media;

namespace Eltaria.DataObject.Post.PostSoc
{
    /// <summary>
    /// Holds the main audio media of a post.
    /// </summary>
    public class MainAudioInfosSdo
    {
        public MainAudioInfosSdo() { }

        /// <summary>
        /// Id Base de la chaine Média de la vidéo en question
        /// </summary>
        public Guid MedId { get; set; }

        /// <summary>
        /// L'objet Media de l'URL la plus haute en qualité (HD en général)
        /// </summary>
        public MediaVideoNativeSharingInfosSdo BinaryBestQualityInfos { get; set; }

        /// <summary>
        /// Indique si le volume de cette binaire est important
        /// </summary>
        public bool BinaryBestQualityCostBandwidth { get; set; }

        /// <summary>
        /// SHORT de la vidéo en question
        /// </summary>
        public string MedShort { get; set; }

        /// <summary>
        /// Durée de la vidéo, si inconnu : null
        /// </summary>
        public TimeSpan? Duration { get; set; }

        /// <summary>
        /// Durée de la vidéo interprétée, si inconnue : null
        /// </summary>
        public string HumanDuration { get; set; }

        /// <summary>
        /// Type du média VIDEO
        /// </summary>
        public EmbedMediaProviderSdo? EmbedMediaProvider { get; set; }

        /// <summary>
        /// Indique que la vidéo a des statistiques sur la plateforme externe (YT etc.)
        /// </summary>
        public bool HasInsights => EmbedMediaProvider.HasValue && EmbedMediaProvider.Value.HasInsights();

        /// <summary>
        /// Indique si la vidéo provient d'une source autrorisée à partager a Instagram depuis mobile (priorité fichiers binaires)
        /// </summary>
        public bool CanBeSharedToInstagramFromMobile { get; set; }

        /// <summary>
        /// SHORT de l'image principale de cette vidéo, peut être null
        /// </summary>
        public string PictureShort { get; set; }

        /// <summary>
        /// Largeur de l'image principale, peut être null
        /// </summary>
        public int? Width { get; set; }

        /// <summary>
        /// Hauteur de l'image principale, peut être null
        /// </summary>
        public int? Height { get; set; }

        public MediaPlayerSdo MediaPlayerInfo { get; set; }

        /// <summary>
        /// Copies only the provider, short, id and durations into the chained model.
        /// </summary>
        public ChainedMediaVideoModelSdo ToChainedMediaVideoModel()
        {
            return new ChainedMediaVideoModelSdo
            {
                EmbedMediaProvider = EmbedMediaProvider,
                EmbedShort = MedShort,
                EmbedMedId = MedId,
                Duration = Duration,
                HumanDuration = HumanDuration
            };
        }
    }
}
