namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    /// <summary>
    /// Kind of a chat dialog message; Incoming is the default value, so an unset field reads as
    /// incoming.
    /// </summary>
    public enum ChatDialogMessageType
    {
        /// <summary>
        ///     Incoming
        /// </summary>
        Incoming,

        /// <summary>
        ///     Outcoming
        /// </summary>
        Outcoming,

        /// <summary>
        ///     System
        /// </summary>
        System,
        /// <summary>
        ///     Gif
        /// </summary>
        Gif
    }
}
