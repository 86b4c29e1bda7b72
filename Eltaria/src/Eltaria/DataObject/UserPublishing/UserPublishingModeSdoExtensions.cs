namespace Eltaria.DataObject.UserPublishing
{
    /// <summary>
    /// Extensions class for <see cref="UserPublishingModeSdo"/>.
    /// </summary>
    public static class UserPublishingModeSdoExtensions
    {
        /// <summary>
        /// Returns if the mode is different from 'disabled'.
        /// </summary>
        /// <param name="mode">The <see cref="UserPublishingModeSdo"/>.</param>
        /// <returns>True, if the feature is enabled, false otherwise.</returns>
        public static bool IsUserPublishingFeatureEnabled(this UserPublishingModeSdo mode) => mode != UserPublishingModeSdo.Disabled;

        /// <summary>
        /// Admin client edits are allowed only in Disabled or User mode, so modes involving the
        /// company page are excluded.
        /// </summary>
        public static bool CanBeEditedByAdminClient(this UserPublishingModeSdo mode) => mode == UserPublishingModeSdo.Disabled || mode == UserPublishingModeSdo.User;
        
        /// <summary>
        /// A Facebook target requires a mode that includes the company page.
        /// </summary>
        public static bool CanTargetFacebook(this UserPublishingModeSdo mode) => mode == UserPublishingModeSdo.CompanyPage || mode == UserPublishingModeSdo.UserAndCompanyPage;
    }
}
