namespace Eltaria.DataObject.StatsV2.Request
{
    /// <summary>
    /// Category of main stats dashboard
    /// </summary>
    public enum BaseCategoryStats
    {
        /// <summary>
        /// Category for engagement stats
        /// </summary>
        Engagement,

        /// <summary>
        /// Category for advocacy stats
        /// </summary>
        Advocacy,

        /// <summary>
        /// Category for campaign stats
        /// </summary>
        Campaign,

        /// <summary>
        /// Category for gamification stats
        /// </summary>
        Gamification
    }
}
