/*
 * Video cache-fill variants; Default is 0, so an unset value means Default.
 */
namespace Eltaria.DataObject.Post.SocialItem
{
    public enum CacheFillVideoTypeSdo
    {
        Default,
        AppVideo,
        AppVideoSource
    }
}
