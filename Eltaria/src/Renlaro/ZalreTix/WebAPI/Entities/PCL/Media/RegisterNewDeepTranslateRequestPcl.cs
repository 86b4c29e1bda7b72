using Renlaro.ZalreTix.WebAPI.Entities.PCL.Localization;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    /// <summary>
    /// Request to start a deep translation from a source text track.
    /// </summary>
    public class RegisterNewDeepTranslateRequestPcl
    {
        /// <summary>
        /// This one is allowed to be null.
        /// In this instance, this property will be filled
        /// by the application using the transcript media
        /// </summary>
        public String SrcTextTrackLang { get; set; }

        /// <summary>
        /// By default... this is a subtitle track
        /// </summary>
        public String SrcTextTrackType { get; set; } = "subtitles";


    }
}
