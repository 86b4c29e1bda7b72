/*
 * Policy modes for app integrity; Silent is 0 and so the default.
 */
namespace Eltaria.DataObject.Mobile
{
    public enum AppIntegrityPolicyMode
    {
        Silent,
        Warning,
        Lock
    }
}
