/*
 * Image cache-fill variants; Default is 0, the value an unset field holds.
 */
namespace Eltaria.DataObject.Post.SocialItem
{
    public enum CacheFillImageTypeSdo
    {
        Default,
        MediaDisplayExternal,
        MediaDisplayInternal,
        AppImage
    }
}
