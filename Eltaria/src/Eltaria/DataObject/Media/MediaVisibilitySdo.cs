/*
 * Three visibility levels; Public is 0, so an unset value reads Public.
 */
namespace Eltaria.DataObject.Media
{
    public enum MediaVisibilitySdo
    {
        Public,
        Org,
        Private
    }
}
