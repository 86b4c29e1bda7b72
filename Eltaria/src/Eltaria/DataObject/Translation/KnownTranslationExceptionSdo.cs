/*
 * Holds a translation that applies to one culture.
 */
namespace Eltaria.DataObject.Translation
{
    public class KnownTranslationExceptionSdo
    {
        public string Translation { get; set; }

        public string Culture { get; set; }
    }
}
