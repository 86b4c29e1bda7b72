namespace Eltaria.DataObject.Media.Embed
{
    using System.Collections.Generic;
    using Eltaria.DataObject.Language;

    /// <summary>
    /// Flags and language lists steering the video edit form for the current user.
    /// </summary>
    public class MediaAdditionalVideoEditDataSdo
    {
        public bool ShouldAskVideoLanguage { get; set; }

        public bool ShouldAskAudioLanguage { get; set; }

        public bool HasTranscriptForPrivateProvider { get; set; }

        public List<LanguageSdo> TranslationAvailableLangs { get; set; }

        public List<LanguageSdo> TranscriptionAvailableLangs { get; set; }

        public bool HasTranscriptForPublicProvider { get; set; }

        public bool CanTranslate { get; set; }

        public bool HasVideoPublicProvider { get; set; }

        public bool HasVideoPrivateProvider { get; set; }

        public bool UserCanChangeGenerateTranscript { get; set; }

        public bool CanGenerateTranscript { get; set; }

        /// <summary>
        /// Languages langs (sous titrages) sélectionnées par défaut.
        /// Issues de "default_subtitle_languages" dans le fichier de conf.
        /// </summary>
        public List<string> SubtitlesDefautLangs { get; set; }

        /// <summary>
        /// True si la transcription est autorisée et que l'on peut générer une transcription.
        /// False si un média doit être encodé par mobile GPU (vidéo 4k limite le temps d'encodage)
        /// </summary>
        public bool ShouldGenerateTranscript { get; set; }

        public bool HasVideoMustDeepReadForPublicProvider { get; set; }

        public bool HasVideoMustDeepReadForPrivateProvider { get; set; }

        public bool HasTrackDiscontinuities { get; set; }

        /// <summary>
        /// True si l'utilisateur refuse d'attendre que le ttml soit généré selon les paramètres d'attente de transcript de l'administrateur
        /// </summary>
        public bool DoNotWaitForTranscript { get; set; }

        /// <summary>
        /// Same choice as DoNotWaitForTranscript, applied to the wait for every encoding.
        /// </summary>
        public bool DoNotWaitForAllEncodings { get; set; }

        public bool VideoFeatureUserIsOutOfSegmentationGroup { get; set; }
    }
}
