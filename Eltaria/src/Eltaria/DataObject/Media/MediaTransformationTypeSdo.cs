/*
 * Five transformations; None is 0 and AutoCrop is 4.
 */
namespace Eltaria.DataObject.Media
{
    public enum MediaTransformationTypeSdo
    {
        None,
        ImageCrop,
        ImageStrictResize,
        ImageOverflowResize,
        AutoCrop
    }
}
