/*
 * Maps an original text to a default translation, with per-culture exceptions in a list that
 * starts empty.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Translation
{
    public class KnownTranslationSdo
    {
        public string Original { get; set; }

        public List<KnownTranslationExceptionSdo> Exceptions { get; set; } = new List<KnownTranslationExceptionSdo>();

        public string Translation { get; set; }
    }
}
