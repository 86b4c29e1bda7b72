/*
 * Two group levels with spaced explicit values: TopGroup 10 and Group 20.
 */
namespace Eltaria.DataObject.Audience
{
    public enum GroupTypeSdo
    {
        TopGroup = 10,
        Group = 20
    }
}
