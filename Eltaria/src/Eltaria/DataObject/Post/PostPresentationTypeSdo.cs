/*
 * Post presentation styles; Standard, value 0, is the only one.
 */
namespace Eltaria.DataObject.Post
{
    public enum PostPresentationTypeSdo
    {
        Standard
    }
}
