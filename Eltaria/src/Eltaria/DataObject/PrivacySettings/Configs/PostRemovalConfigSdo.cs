namespace Eltaria.DataObject.PrivacySettings.Configs
{
    /// <summary>
    /// Represents a structure containing config of Removal action of UGC or Admin content 
    /// </summary>
    public class PostRemovalConfigSdo
    {
        /// <summary>
        /// Parameterless constructor, so the object can be built and then filled in property by
        /// property.
        /// </summary>
        public PostRemovalConfigSdo()
        {
        }

        /// <summary>
        /// Indicates whether post removal action is activated or not indistinctly of the type of content
        /// </summary>
        public bool IsPostRemovalEnabled { get; set; }

        /// <summary>
        /// Represents the number of days before moving to removal as default or null if there none.
        /// </summary>
        public int? DaysBeforeArchivedPostRemovalAdmin { get; set; }

        /// <summary>
        /// Represents the number of days before moving to removal as UGC or null if there none.
        /// </summary>
        public int? DaysBeforeArchivedPostRemovalUGC { get; set; }

        /// <summary>
        /// Compares two config values and returns true if <see cref="IsPostRemovalEnabled"/> has changed
        /// </summary>
        /// <param name="configBefore">Element to compare to</param>
        public bool IsActivateOrDeactivate(PostRemovalConfigSdo configBefore)
        {
            // Compares only the on/off flag. Changes to the day counts are checked separately.
            return IsPostRemovalEnabled != configBefore.IsPostRemovalEnabled;
        }

        /// <summary>
        /// Compares two config values and returns true if the number of days before removal has changed.
        /// </summary>
        /// <param name="configBefore">Element to compare to</param>
        public bool NbDaysPostRemovalHasChanged(PostRemovalConfigSdo configBefore)
        {
            // Returns true if either day count changed, where a change from null to a number also
            // counts.
            return DaysBeforeArchivedPostRemovalAdmin != configBefore.DaysBeforeArchivedPostRemovalAdmin || DaysBeforeArchivedPostRemovalUGC != configBefore.DaysBeforeArchivedPostRemovalUGC;
        }
    }
}
