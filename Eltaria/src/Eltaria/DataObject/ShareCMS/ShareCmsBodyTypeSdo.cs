/*
 * CMS share body formats; Default is 0, the other member 1.
 */
namespace Eltaria.DataObject.ShareCMS
{
    public enum ShareCmsBodyTypeSdo
    {
        Default,
        WordpressRestApi
    }
}
