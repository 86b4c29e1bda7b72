namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Badges
{
    /// <summary>
    /// Badge state; Locked is the default value, so an unset badge reads as locked.
    /// </summary>
    public enum BadgeState
    {
        /// <summary>
        /// The Badge is locked
        /// </summary>
        Locked,

        /// <summary>
        /// The Badge is unlocked
        /// </summary>
        Unlocked
    }
}
