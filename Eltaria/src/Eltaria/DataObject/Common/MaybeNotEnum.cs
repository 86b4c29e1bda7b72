/*
 * Member 0 is the default an unset field holds; FOR_SURE_NOT is 2.
 */
namespace Eltaria.DataObject.Common
{
    public enum MaybeNotEnum
    {
        DO_NOT_USE_THIS_IS_DEFAULT,
        WE_DONT_KNOW,
        FOR_SURE_NOT
    }
}
