namespace Eltaria.DataObject.StatsV2.Request
{
    /// <summary>
    /// None is 0 and is therefore the value of an unset configuration.
    /// </summary>
    public enum ShareModeStatsConfig
    {
        /// <summary>
        /// Désactivé
        /// </summary>
        None,
        /// <summary>
        /// Tout
        /// </summary>
        All,
        /// <summary>
        /// Sélection
        /// </summary>
        Select
    }
}
