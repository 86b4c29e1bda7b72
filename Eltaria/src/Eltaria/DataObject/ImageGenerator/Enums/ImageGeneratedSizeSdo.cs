/*
 * Three sizes; Small is 0 and Large is 2.
 */
namespace Eltaria.DataObject.ImageGenerator.Enums
{
    public enum ImageGeneratedSizeSdo
    {
        Small,
        Medium,
        Large,
    }
}
