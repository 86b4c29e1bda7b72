/*
 * Two group kinds; Audience is 0 and the default.
 */
namespace Eltaria.DataObject.Media
{
    public enum ChannelUserGroupsTypeSdo
    {
        Audience,
        ChannelModeration
    }
}
