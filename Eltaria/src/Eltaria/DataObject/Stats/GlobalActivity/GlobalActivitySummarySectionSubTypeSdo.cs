namespace Eltaria.DataObject.Stats.GlobalActivity
{
    /// <summary>
    /// When GlobalActivitySection has 2 sub types
    /// </summary>
    public enum GlobalActivitySummarySectionSubTypeSdo
    {
        /// <summary>
        /// Twitter = 0, Facebook = 1 and LinkedIn = 2.
        /// </summary>
        Twitter,
        Facebook,
        LinkedIn
    }
}
