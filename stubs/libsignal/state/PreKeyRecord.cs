// Stands in for the Signal protocol library's PreKeyRecord (libsignal.state): a one-time pre-key,
// serialized as a PreKeyRecordStructure.
using Google.Protobuf;
using libsignal.ecc;

namespace libsignal.state
{
    public class PreKeyRecord
    {
        private readonly PreKeyRecordStructure structure;

        public PreKeyRecord(uint id, ECKeyPair keyPair)
        {
            structure = new PreKeyRecordStructure
            {
                Id = id,
                PublicKey = ByteString.CopyFrom(keyPair.getPublicKey().serialize()),
                PrivateKey = ByteString.CopyFrom(keyPair.getPrivateKey().serialize())
            };
        }

        public PreKeyRecord(byte[] serialized)
        {
            structure = PreKeyRecordStructure.Parser.ParseFrom(serialized);
        }

        public uint getId() => structure.Id;

        public ECKeyPair getKeyPair()
        {
            // The stored keys are this stub's P-256 forms, so records holding the library's
            // Curve25519 keys fail to decode here.
            return new ECKeyPair(Curve.decodePoint(structure.PublicKey.ToByteArray(), 0), Curve.decodePrivatePoint(structure.PrivateKey.ToByteArray()));
        }

        public byte[] serialize() => structure.ToByteArray();
    }
}
