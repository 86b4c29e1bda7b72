/*
 * Two channel kinds; Pictured is 0, so an unset value reads Pictured.
 */
namespace Eltaria.DataObject.Channel
{
    public enum ChannelTypeSdo
    {
        Pictured,
        Colored
    }
}
