/*
 * Holds a detected language and whether that detection is new.
 */
namespace Eltaria.DataObject.Translation
{
    public class LanguageDetectionSdo
    {
        public string Language { get; set; }

        public bool IsNewDetection { get; set; }
    }
}
