/*
 * Manual is 0, so Points is 1 here but 0 in ForestAutoGifterTypeSdo.
 */
namespace Eltaria.DataObject.Forest.AutoGifter
{
    public enum ForestActionOriginTypeSdo
    {
        Manual,
        Points,
        Register,
        Badge
    }
}
