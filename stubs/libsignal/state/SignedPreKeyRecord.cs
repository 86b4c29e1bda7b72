// Stands in for the Signal protocol library's SignedPreKeyRecord (libsignal.state): a pre-key signed
// by the identity key, serialized as a SignedPreKeyRecordStructure.
using Google.Protobuf;
using libsignal.ecc;

namespace libsignal.state
{
    public class SignedPreKeyRecord
    {
        private readonly SignedPreKeyRecordStructure structure;

        public SignedPreKeyRecord(uint id, ulong timestamp, ECKeyPair keyPair, byte[] signature)
        {
            structure = new SignedPreKeyRecordStructure
            {
                Id = id,
                Timestamp = timestamp,
                PublicKey = ByteString.CopyFrom(keyPair.getPublicKey().serialize()),
                PrivateKey = ByteString.CopyFrom(keyPair.getPrivateKey().serialize()),
                Signature = ByteString.CopyFrom(signature)
            };
        }

        public SignedPreKeyRecord(byte[] serialized)
        {
            structure = SignedPreKeyRecordStructure.Parser.ParseFrom(serialized);
        }

        public uint getId() => structure.Id;

        public ulong getTimestamp() => structure.Timestamp;

        public ECKeyPair getKeyPair()
        {
            return new ECKeyPair(Curve.decodePoint(structure.PublicKey.ToByteArray(), 0), Curve.decodePrivatePoint(structure.PrivateKey.ToByteArray()));
        }

        /// <summary>
        /// The signature is this stub's ECDSA one rather than the library's XEdDSA, so only this
        /// stub's verifySignature accepts it.
        /// </summary>
        public byte[] getSignature() => structure.Signature.ToByteArray();

        public byte[] serialize() => structure.ToByteArray();
    }
}
