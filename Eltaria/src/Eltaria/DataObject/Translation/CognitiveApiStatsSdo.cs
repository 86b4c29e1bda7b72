/*
 * Extends the usage and quota counts with translation statistics broken down by type, by language
 * and by day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Eltaria.DataObject.Translation;

public class CognitiveApiStatsSdo : CognitiveApiUsageAndQuotasSdo
{
    /// <summary>
    /// Recomputed on every read as the sum of the per-language counts; an empty dictionary gives 0.
    /// </summary>
    public int TotalTranslations => TranslationCountLangDistribution.Sum(d => d.Value);

    public Dictionary<TranslationTypeSdo, TranslationTypeStatSdo> TranslationTypeDistribution { get; set; } =
        new Dictionary<TranslationTypeSdo, TranslationTypeStatSdo>();

    public Dictionary<string, int> TranslationCountLangDistribution { get; set; } = new Dictionary<string, int>();

    /// <summary>
    /// Unlike the two dictionaries above, the daily dictionaries stay null until they are assigned.
    /// </summary>
    public Dictionary<DateTime, int> DailyTranslationDistribution { get; set; }

    public Dictionary<DateTime, int> DailyDetectionDistribution { get; set; }
}
