/*
 * Stored verification status; Default is the zero value, which an unset field holds.
 */
namespace Eltaria.Mobile.Core.Services.SignalR.SignalProtocolEncryption.StorableEntities
{
    public enum StorableVerifiedStatus
    {
        Default,
        Verified,
        Unverified
    }
}
