namespace Eltaria.DataObject.Stats.GlobalActivity
{
    /// <summary>
    /// When GlobalActivitySection has 2 subtypes
    /// </summary>
    public enum GlobalActivitySummarySectionTypeSdo
    {
        /// <summary>
        /// Default = 0 is also the default value.
        /// </summary>
        Default,
        SocialNetwork
    }
}
