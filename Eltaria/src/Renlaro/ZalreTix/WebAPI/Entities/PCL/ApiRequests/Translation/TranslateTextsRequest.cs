/*
 * Asks for a list of texts to be translated from a source culture to a target culture, with a
 * translation type and an optional media identifier.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Translation
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.Translation;

    public class TranslateTextsRequest
    {
        public List<string> Texts { get; set; }
        public string SourceCulture { get; set; }
        public string TargetCulture { get; set; }
        public TranslationTypeSdo Type { get; set; }
        public Guid? MediaId { get; set; }
    }
}
