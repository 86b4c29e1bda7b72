// Stands in for the Signal protocol library's IdentityKey: the public half of an identity, equal by
// value.
using libsignal.ecc;

namespace libsignal
{
    public class IdentityKey
    {
        private readonly ECPublicKey publicKey;

        public IdentityKey(ECPublicKey publicKey)
        {
            this.publicKey = publicKey;
        }

        public IdentityKey(byte[] bytes, int offset)
        {
            publicKey = Curve.decodePoint(bytes, offset);
        }

        public ECPublicKey getPublicKey() => publicKey;

        public byte[] serialize() => publicKey.serialize();

        public override bool Equals(object obj)
        {
            return obj is IdentityKey other && publicKey.Equals(other.publicKey);
        }

        public override int GetHashCode() => publicKey.GetHashCode();
    }
}
