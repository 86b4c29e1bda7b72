/*
 * Carries a list of known translation objects to send in one update.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Translation;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Translation
{
    public class KnownTranslationsUpdateRequest
    {
        public List<KnownTranslationSdo> KnownTranslations { get; set; }
    }
}
