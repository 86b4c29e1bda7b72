// Stands in for the Signal protocol library's private curve key (libsignal.ecc.ECPrivateKey), here a
// NIST P-256 scalar, serialized as its 32 bytes.
using System.Security.Cryptography;

namespace libsignal.ecc
{
    public class ECPrivateKey
    {
        internal ECParameters Parameters { get; }

        internal ECPrivateKey(ECParameters parameters)
        {
            Parameters = parameters;
        }

        public byte[] serialize()
        {
            return (byte[])Parameters.D.Clone();
        }
    }
}
