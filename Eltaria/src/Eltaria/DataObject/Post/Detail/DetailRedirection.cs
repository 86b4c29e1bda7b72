/*
 * Where opening a post detail leads; none is 0 and the default.
 */
namespace Eltaria.DataObject.Post.Detail
{
    public enum DetailRedirection
    {
        none, internalUrl, live, liveDetail, externalUrl
    }
}
