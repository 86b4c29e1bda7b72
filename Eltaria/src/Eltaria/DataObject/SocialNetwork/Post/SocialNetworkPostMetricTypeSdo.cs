namespace Eltaria.DataObject.SocialNetwork.Post
{
    /// <summary>
    /// what is the type of sn post metric since item has deprecated 3 fields
    /// </summary>
    public enum SocialNetworkPostMetricTypeSdo
    {
        /// <summary>
        /// Obviously an Metric if you have read the name previously
        /// </summary>
        Metric,
        
        /// <summary>
        /// It is a subMetric of another Metric
        /// </summary>
        SubMetric
    }
}
