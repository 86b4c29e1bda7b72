namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    /// <summary>
    /// The chat screen imports this class's members statically and uses none, so it holds none.
    /// </summary>
    internal static class ChatUserViewModel
    {
    }
}
