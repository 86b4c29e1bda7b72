namespace Eltaria.DataObject.Social.LinkedIn
{
    public class LinkedInShareEngagementSdo
    {
        public LinkedInShareEngagementSdo() { }

        // At least one value was available in the API response
        public bool MetricsAreAvailable { get; set; }
        /// <summary>
        /// These counts are only meaningful when MetricsAreAvailable is true.
        /// </summary>
        public int ReactionCount { get; set; }
        public int CommentCount { get; set; }
    }
}
