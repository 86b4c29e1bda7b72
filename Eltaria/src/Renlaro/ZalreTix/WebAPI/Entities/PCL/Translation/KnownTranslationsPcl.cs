/*
 * Returns the known translations together with the ordered list of available languages, inside the
 * shared controller response.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Translation;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Translation
{
    #region KnownTranslationsPcl

    public class KnownTranslationsPcl : ApiResponses.ControllerResponsePcl
    {
        public List<KnownTranslationSdo> KnownTranslations { get; set; }
        /// <summary>
        /// Exposed as IEnumerable, so callers should enumerate it rather than index it.
        /// </summary>
        public IEnumerable<OrderedLanguageSdo> AvailableLanguages { get; set; }
    }

    #endregion KnownTranslationsPcl
}
