/*
 * Its single member, RawData, is also the value an unset field holds.
 */
namespace Eltaria.DataObject.Download
{
    public enum DownloadType
    {
        RawData
    }
}
