// Stands in for the Signal protocol library's IdentityKeyPair: an identity key and its private key,
// serialized as an IdentityKeyPairStructure.
using Google.Protobuf;
using libsignal.ecc;
using libsignal.state;

namespace libsignal
{
    public class IdentityKeyPair
    {
        private readonly IdentityKey publicKey;
        private readonly ECPrivateKey privateKey;

        public IdentityKeyPair(IdentityKey publicKey, ECPrivateKey privateKey)
        {
            this.publicKey = publicKey;
            this.privateKey = privateKey;
        }

        public IdentityKeyPair(byte[] serialized)
        {
            // Malformed bytes throw the parser's InvalidProtocolBufferException here, where the
            // library wraps it in an InvalidKeyException.
            var structure = IdentityKeyPairStructure.Parser.ParseFrom(serialized);
            publicKey = new IdentityKey(structure.PublicKey.ToByteArray(), 0);
            privateKey = Curve.decodePrivatePoint(structure.PrivateKey.ToByteArray());
        }

        public IdentityKey getPublicKey() => publicKey;

        public ECPrivateKey getPrivateKey() => privateKey;

        public byte[] serialize()
        {
            return new IdentityKeyPairStructure
            {
                PublicKey = ByteString.CopyFrom(publicKey.serialize()),
                PrivateKey = ByteString.CopyFrom(privateKey.serialize())
            }.ToByteArray();
        }
    }
}
