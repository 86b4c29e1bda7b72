/*
 * Two editor actions; an unset value reads as Create, which is 0.
 */
namespace Eltaria.DataObject.Channel.User
{
    public enum ChannelContentEditorActionSdo
    {
        Create,
        Publish
    }
}
