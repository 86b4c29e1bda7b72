namespace Eltaria.Mobile.Core.ViewModels.Share.SubViewModels
{
    /// <summary>
    /// Kind of share button; PrivateMessage is the only value.
    /// </summary>
    public enum MobileShareButtonType
    {
        /// <summary>
        /// Private Message
        /// </summary>
        PrivateMessage
    }
}
