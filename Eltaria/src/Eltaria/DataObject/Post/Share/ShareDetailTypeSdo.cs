/*
 * Separates web from mobile share detail; Web is 0, Mobile 1.
 */
namespace Eltaria.DataObject.Post.Share
{
    public enum ShareDetailTypeSdo
    {
        Web,
        Mobile
    }
}
