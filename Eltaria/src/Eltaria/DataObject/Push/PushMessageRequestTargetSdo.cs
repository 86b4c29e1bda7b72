/*
 * Push target platforms; All is 0, Mobile 1, Web 2.
 */
namespace Eltaria.DataObject.Push
{
    public enum PushMessageRequestTargetSdo
    {
        All,
        Mobile,
        Web
    }
}
