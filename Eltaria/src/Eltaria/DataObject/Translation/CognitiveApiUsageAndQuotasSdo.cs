/*
 * Adds a quota for each of the three usage counters inherited from CognitiveApiUsageSdo.
 */
namespace Eltaria.DataObject.Translation;

public class CognitiveApiUsageAndQuotasSdo : CognitiveApiUsageSdo
{
    public int TranslationQuota { get; set; }

    public int DetectionQuota { get; set; }

    public int ProfanityCheckQuota { get; set; }
}
