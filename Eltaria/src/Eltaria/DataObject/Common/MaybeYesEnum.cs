/*
 * Same layout as MaybeNotEnum: 0 is the unset default, and FOR_SURE_YES is 2.
 */
namespace Eltaria.DataObject.Common
{
    public enum MaybeYesEnum
    {
        DO_NOT_USE_THIS_IS_DEFAULT,
        WE_DONT_KNOW,
        FOR_SURE_YES
    }
}
