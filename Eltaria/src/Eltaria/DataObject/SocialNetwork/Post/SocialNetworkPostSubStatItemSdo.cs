/*
 * A named sub-metric reading of a post at a date, identified by the metric kind together with
 * SubMetricName.
 */
using System;

namespace Eltaria.DataObject.SocialNetwork.Post
{
    public class SocialNetworkPostSubStatItemSdo
    {
        public SocialNetworkPostSubStatItemSdo()
        {
        }

        /// <summary>
        /// Leaves SubMetricValue at 0 until it is set.
        /// </summary>
        public SocialNetworkPostSubStatItemSdo(SocialNetworkPostSubMetricSdo metric, string subMetricName, DateTime date)
        {
            PostSubMetric = metric;
            SubMetricName = subMetricName;
            Date = date;
        }

        public SocialNetworkPostSubMetricSdo PostSubMetric { get; set; }
        public string SubMetricName { get; set; }
        public double SubMetricValue { get; set; }
        public DateTime Date { get; set; }

        /// <summary>
        /// Matches only when all three agree. The name uses ordinal, case-sensitive string
        /// equality, and the value uses exact double equality.
        /// </summary>
        public bool IsVal(SocialNetworkPostSubMetricSdo metric, string name, double val)
        {
            return metric == PostSubMetric && name == SubMetricName && val == SubMetricValue;
        }
    }
}
