/*
 * Counts translations, language detections and profanity checks.
 */
namespace Eltaria.DataObject.Translation;

public class CognitiveApiUsageSdo
{
    public int Translations { get; set; }

    public int Detections { get; set; }

    public int ProfanityChecks { get; set; }
}
