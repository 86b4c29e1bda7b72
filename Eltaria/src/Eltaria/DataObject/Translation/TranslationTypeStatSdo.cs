/*
 * Holds the translation count and character count for one translation type.
 */
namespace Eltaria.DataObject.Translation;

public class TranslationTypeStatSdo
{
    public int TotalTranslations { get; set; }

    public int TotalCharacters { get; set; }
}
