/*
 * Its sole source is Azure, which an unset value also equals.
 */
namespace Eltaria.DataObject.Media
{
    public enum StorageSourceTypeSdo
    {
        Azure
    }
}
