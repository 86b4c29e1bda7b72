/*
 * One metric reading of a post at a date; SmpItemSdo uses its Date to find the last stats
 * retrieval.
 */
using System;

namespace Eltaria.DataObject.SocialNetwork.Post
{
    public class SocialNetworkPostStatItemSdo
    {
        public SocialNetworkPostStatItemSdo()
        {
        }

        /// <summary>
        /// Leaves MetricValue at 0 until it is set.
        /// </summary>
        public SocialNetworkPostStatItemSdo(SocialNetworkPostMetricSdo metric, DateTime date)
        {
            PostMetric = metric;
            Date = date;
        }

        public SocialNetworkPostMetricSdo PostMetric { get; set; }
        public double MetricValue { get; set; }
        public DateTime Date { get; set; }

        /// <summary>
        /// Exact double equality, so 0.1 + 0.2 does not match 0.3.
        /// </summary>
        public bool IsVal(SocialNetworkPostMetricSdo m, double val)
        {
            return this.PostMetric == m && this.MetricValue == val;
        }
    }
}
