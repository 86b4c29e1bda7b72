/*
 * Holds one translation result: the detected source language, a confidence score and the
 * translated text.
 */
namespace Eltaria.DataObject.Translation
{
    public class TranslationSdo
    {
        public string DetectedSourceLanguage { get; set; }

        public float ConfidenceScore { get; set; }

        public string TranslatedText { get; set; }
    }
}
