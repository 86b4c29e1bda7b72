/*
 * Targets a share can go to: a channel, users or a chat.
 */
namespace Eltaria.DataObject.MicrosoftTeams.Enums
{
    public enum MicrosoftTeamsShareType
    {
        Channel,
        Users,
        Chat
    }
}
