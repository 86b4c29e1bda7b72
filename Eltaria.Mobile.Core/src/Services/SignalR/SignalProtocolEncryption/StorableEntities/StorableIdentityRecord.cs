/*
 * Plain property bag for a stored identity: the key as a Base64 string, its verification status, a
 * timestamp and two approval flags.
 */
namespace Eltaria.Mobile.Core.Services.SignalR.SignalProtocolEncryption.StorableEntities
{
    public class StorableIdentityRecord
    {
        public string IdentityKeyBase64 { get; set; }

        public StorableVerifiedStatus VerifiedStatus { get; set; }

        public long Timestamp { get; set; }

        public bool FirstUse { get; set; }

        public bool NonBlockingApproval { get; set; }
    }
}
