namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings
{
    public enum SettingItemType
    {
        /// <summary>
        /// Default value, so an unset setting reads as None rather than as any concrete kind of
        /// setting entry.
        /// </summary>
        None,

        /// <summary>
        /// Boolean Setting
        /// </summary>
        BooleanSetting,

        /// <summary>
        /// Fingerprint Setting
        /// </summary>
        FingerprintSetting,

        /// <summary>
        /// Toast Setting
        /// </summary>
        ToastSetting,
            
        /// <summary>
        /// Command Setting
        /// </summary>
        CommandSetting,

        /// <summary>
        /// SubGroup Setting
        /// </summary>
        SubGroupSetting,
        /// <summary>
        /// Push Notification
        /// </summary>
        PushNotification,
        /// <summary>
        /// Actions
        /// </summary>
        Actions,
        /// <summary>
        /// Caption
        /// </summary>
        Caption,
        /// <summary>
        /// Application Version
        /// </summary>
        ApplicationVersion
    }
}
