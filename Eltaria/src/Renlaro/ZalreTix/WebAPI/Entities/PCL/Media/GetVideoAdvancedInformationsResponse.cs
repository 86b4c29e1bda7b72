/*
 * Response gathering a video's editing details: permission flags for text tracks, chapters and
 * resumes, processing state, the track, chapter and resume lists, language lists, uploader data,
 * title and language.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.Embed;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class GetVideoAdvancedInformationsResponse : ControllerResponsePcl
    {
        public bool CanManageTextTracks { get; set; }

        public bool CanManageChapters { get; set; }

        public bool CanManageResumes { get; set; }

        /// <summary>
        /// These are three independent flags, and nothing in this class keeps them mutually
        /// exclusive.
        /// </summary>
        public bool MediaIsProcessed { get; set; }
        public bool MediaIsIndexing { get; set; }
        public bool MediaIsError { get; set; }

        public List<MediaTextTrackSdo> TextTracks { get; set; }
        public List<MediaChapterSdo> Chapters { get; set; }
        public List<MediaResumeSdo> Resumes { get; set; }
        public ICollection<LanguageSdo> AvailableLanguageList { get; set; }
        public ICollection<LanguageSdo> TranscriptLanguages { get; set; }
        public UploaderInfosSdo UploaderInfos { get; set; }

        public bool CanTranslateTextTracks { get; set; }
        public bool CanTranslateChapters { get; set; }
        public bool CanGenerateTranscript { get; set; }

        public MediaAdditionalVideoEditDataSdo AdditionalVideoEditData { get; set; }

        public string VideoTitle { get; set; }
        public LanguageSdo VideoLanguage { get; set; }

        /// <summary>
        /// Only TextTracks and AvailableLanguageList start as empty lists; Chapters, Resumes and
        /// TranscriptLanguages stay null until assigned, so readers must null-check those.
        /// </summary>
        public GetVideoAdvancedInformationsResponse()
        {
            TextTracks = new List<MediaTextTrackSdo>();
            AvailableLanguageList = new List<LanguageSdo>();
        }
    }
}
