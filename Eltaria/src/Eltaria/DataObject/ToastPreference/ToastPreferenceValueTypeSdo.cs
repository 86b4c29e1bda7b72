/*
 * Toast channels; All (3) equals Mobile (1) OR Web (2) bitwise.
 */
namespace Eltaria.DataObject.ToastPreference
{
    public enum ToastPreferenceValueTypeSdo
    {
        None = 0,
        Mobile = 1,
        Web = 2,
        All = 3
    }
}
