namespace Eltaria.Mobile.Core.ViewModels.Share.SubViewModels
{
    /// <summary>
    /// Kind of share button.
    /// </summary>
    public enum MobileShareButtonType
    {
        /// <summary>
        /// Private Message
        /// </summary>
        PrivateMessage,
        /// <summary>
        /// More Networks
        /// </summary>
        MoreNetworks
    }
}
