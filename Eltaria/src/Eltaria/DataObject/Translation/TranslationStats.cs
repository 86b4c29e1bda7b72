/*
 * Translation usage statistics: the light type has plain counters, and the full type derives Used
 * and TotalTranslations from its distribution dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Translation
{
    public class TranslationStatsLightSdo
    {
        public virtual int Used { get; set; }
        
        public int Detections { get; set; }
    }

    public class TranslationStatsSdo : TranslationStatsLightSdo
    {
        private int? _used;

        public override int Used
        {
            // An explicitly set value wins; otherwise Used sums TotalCharacters over
            // TypeDistribution, so entries of 120 and 80 give 200.
            get => _used??TypeDistribution.Sum(d => d.Value.TotalCharacters);
            set => _used = value;
        }

        public int TranslationQuota { get; set; }
        public int DetectionQuota { get; set; }
        public int TotalTranslations => TranslationCountLangDistribution.Sum(d => d.Value);
        public Dictionary<TranslationTypeSdo, TranslationTypeStatSdo> TypeDistribution { get; set; } = new Dictionary<TranslationTypeSdo, TranslationTypeStatSdo>();
        public Dictionary<string, int> TranslationCountLangDistribution { get; set; } = new Dictionary<string, int>();
        /// <summary>
        /// These have no initializer, so they stay null until assigned.
        /// </summary>
        public Dictionary<DateTime, int> DailyTranslationDistribution { get; set; }
        public Dictionary<DateTime, int> DailyDetectionDistribution { get; set; }
    }
}
