/*
 * Names every privacy setting; 10 of the 23 members carry the SettingDisplayed tag, and values
 * come from position, so IsUserCommentRemovalEnabled is 0 and ValidatedContentsCanBeFrozen is 22.
 */
namespace Eltaria.DataObject.PrivacySettings
{
    /// <summary>
    /// Les noms des paramètres de confidentialité.
    /// Seul les éléments marqués par un attribut custom avec la valeur SettingDisplayed sont visibles dans l'interface de paramétrage.
    /// </summary>
    public enum PrivacySettingNameSdo
    {
        [SocAttributeTag("SettingDisplayed")]
        IsUserCommentRemovalEnabled,
        
        [SocAttributeTag("SettingDisplayed")]
        IsUserPostArchivingEnabled,
        
        /// <summary>
        /// Inserting a member anywhere above the end shifts the number of every later setting, for
        /// example AddressField would move from 8 to 9.
        /// </summary>
        IsPostArchiveEnabled,

        [SocAttributeTag("SettingDisplayed")]
        DaysBeforeEndDateUserContent,
        
        DaysBeforeEndDateAdminContent,
        
        IsPostRemovalEnabled,

        [SocAttributeTag("SettingDisplayed")]
        DaysBeforeArchivedPostRemovalUGC,

        DaysBeforeArchivedPostRemovalAdmin,

        /// <summary>
        /// AddressField through BioField are five profile fields, all tagged, valued 8 to 12.
        /// </summary>
        [SocAttributeTag("SettingDisplayed")]
        AddressField,

        [SocAttributeTag("SettingDisplayed")]
        MobileField,

        [SocAttributeTag("SettingDisplayed")]
        JobTitleField,

        [SocAttributeTag("SettingDisplayed")]
        CountryField,

        [SocAttributeTag("SettingDisplayed")]
        BioField,

        [SocAttributeTag("SettingDisplayed")]
        IsUserAnonymizeEnabled,

        /// <summary>
        /// From this member to the end, none carries the SettingDisplayed tag.
        /// </summary>
        DaysBeforeUserAnonymize,
        AllowUgcContentModeration,
        DefaultEditingAllowedDaysCount,
        EditingPublicationAllowed,
        NegativeContentsCanBeDeleted,
        RuleEngineOnCreatePostEnabled,
        ShouldDisplayMyContentsActionBar,
        UserPostArchivingRetentionPeriod,
        ValidatedContentsCanBeFrozen
    }
}
