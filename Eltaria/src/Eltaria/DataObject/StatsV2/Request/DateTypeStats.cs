namespace Eltaria.DataObject.StatsV2.Request
{
    /// <summary>
    /// Type of date used to concidér a date, in the context of stats.
    /// </summary>
    public enum DateTypeStats
    {
        /// <summary>
        /// Creation date
        /// </summary>
        Creation,

        /// <summary>
        /// Resolution date
        /// </summary>
        Resolution,

        /// <summary>
        /// Deactivation date
        /// </summary>
        Deactivation,

        /// <summary>
        /// Response date
        /// </summary>
        Response,

        /// <summary>
        /// Hit date
        /// </summary>
        Hit,

        /// <summary>
        /// Lead date
        /// </summary>
        Lead,

        /// <summary>
        /// Acceptance date
        /// </summary>
        Acceptance
    }
}
