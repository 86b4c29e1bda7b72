/*
 * Plain property bag for a stored pre key: its id, its keys as Base64 strings, and a flag
 * recording whether it has been used.
 */
namespace Eltaria.Mobile.Core.Services.SignalR.SignalProtocolEncryption.StorableEntities
{
    public class StorablePreKeyRecord
    {
        public string IdentityKeyBase64 { get; set; }

        public uint KeyId { get; set; }

        public string PublicKeyBase64 { get; set; }

        public string PrivateKeyBase64 { get; set; }

        public bool IsUsed { get; set; }
    }

}
