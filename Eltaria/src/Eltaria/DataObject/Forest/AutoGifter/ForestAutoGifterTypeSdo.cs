/*
 * Three gifter types; Points is 0 and Badge is 2.
 */
namespace Eltaria.DataObject.Forest.AutoGifter
{
    public enum ForestAutoGifterTypeSdo
    {
        Points,
        Register,
        Badge
    }
}
