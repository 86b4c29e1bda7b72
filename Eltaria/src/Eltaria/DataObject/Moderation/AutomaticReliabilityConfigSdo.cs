/*
 * Holds an on/off switch and a threshold for automatic reliability, with constants for the default
 * and the allowed range; two configs are equal when both fields match.
 */
namespace Eltaria.DataObject.Moderation
{
    public class AutomaticReliabilityConfigSdo
    {
        /// <summary>
        /// The bounds are only declared: Threshold's setter does not clamp, so values outside 2..10
        /// must be checked by callers.
        /// </summary>
        public const int MINIMUM_RELIABILITY_THRESHOLD = 2;
        public const int MAXIMUM_RELIABILITY_THRESHOLD = 10;

        public const bool DEFAULT_IS_ENABLED = false;
        public const int DEFAULT_RELIABILITY_THRESHOLD = 5;

        public bool IsEnabled { get; set; }
        /// <summary>
        /// Starts at DEFAULT_RELIABILITY_THRESHOLD.
        /// </summary>
        public int Threshold { get; set; } = DEFAULT_RELIABILITY_THRESHOLD;

        public override bool Equals(object obj)
        {
            // The as cast yields null for null or any other type, so those compare unequal.
            var conf = obj as AutomaticReliabilityConfigSdo;
            return conf != null && this.IsEnabled == conf.IsEnabled && this.Threshold == conf.Threshold;
        }
    }
}
