/*
 * Carries one chat setting: whether private chat is enabled.
 */
namespace Eltaria.DataObject.Chat;

public class ChatConfigurationSdo
{
    public bool IsPrivateChatEnabled { get; set; }
}
