/*
 * Flat form of a libsignal prekey bundle, with keys held as serialized bytes. ToSdo fills it and
 * FromSdo rebuilds the bundle, ignoring DeviceId.
 */
namespace Eltaria.Signal.Common
{
    public class PreKeyBundleSdo
    {
        public uint Id { get; set; }
        public uint DeviceId { get; set; }
        public byte[] IdentityKey { get; set; }
        public uint RegistrationId { get; set; }
        public byte[] PreKey { get; set; }
        public uint SignedPreKeyId { get; set; }
        public byte[] SignedPreKey { get; set; }
        public byte[] SignedPreKeySignature { get; set; }
    }
}
