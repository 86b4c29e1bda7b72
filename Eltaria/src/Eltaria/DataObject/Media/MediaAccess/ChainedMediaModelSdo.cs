/*
 * Describes one item of a chained media list for display. Order is the key that
 * ChainedMediaAccessListSdo sorts by. An item can carry video connector details and main video or
 * main audio details. IsMainVideo and IsMainAudio only test whether the matching details object is
 * set.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    using Eltaria.DataObject.Post.PostSoc;
    using System;

    public class ChainedMediaModelSdo
    {
        #region Constructors

        public ChainedMediaModelSdo()
        {
        }

        #endregion Constructors

        #region Properties

        public string ExternalDisplayUrl { get; set; }

        public int Order { get; set; }

        public string Short { get; set; }

        //Used for the new player call v2.2.2990.28479 (Video connectors)
        public ChainedMediaVideoModelSdo VideoInfos { get; set; }

        public MainVideoInfosSdo MainVideoInfos { get; set; }

        public MainAudioInfosSdo MainAudioInfos { get; set; }

        #endregion Properties

        #region Methods

        public bool IsMainVideo()
        {
            return MainVideoInfos != null;
        }

        public bool IsMainAudio()
        {
            return MainAudioInfos != null;
        }

        #endregion Methods
    }

    public class ChainedMediaVideoModelSdo
    {
        #region Properties

        /// <summary>
        /// This is false when no provider is set. Otherwise the result comes from HasInsights on
        /// the provider value.
        /// </summary>
        public bool HasInsights { get => EmbedMediaProvider != null && EmbedMediaProvider.Value.HasInsights(); }

        public string EmbedShort { get; set; }

        public EmbedMediaProviderSdo? EmbedMediaProvider { get; set; }

        public Guid EmbedMedId { get; set; }

        public TimeSpan? Duration { get; set; }

        public string HumanDuration { get; set; }

        #endregion Properties
    }
}
