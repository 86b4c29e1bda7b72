/*
 * Plain property bag for a stored signed pre key: its id, its Base64 public key, private key and
 * signature, and an unsigned timestamp.
 */
namespace Eltaria.Mobile.Core.Services.SignalR.SignalProtocolEncryption.StorableEntities
{
    public class StorableSignedPreKeyRecord
    {
        public uint SignedKeyId { get; set; }
        public string PublicKeyBase64 { get; set; }
        public string PrivateKeyBase64 { get; set; }
        public string SignatureBase64 { get; set; }
        public ulong Timestamp { get; set; }
    }
}
