/*
 * Describes a source text track by type, language and active state, plus an optional media id and
 * the target language.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    public class TranslateMediaTextTrackRequest
    {
        public string SrcTextTrackType { get; set; }
        public string SrcLang { get; set; }
        public bool SrcIsActive { get; set; }
        public Guid? MediaId { get; set; }
        public string TargetLang { get; set; }
    }
}
