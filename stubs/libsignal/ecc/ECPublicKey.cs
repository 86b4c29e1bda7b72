// Stands in for the Signal protocol library's public curve key (libsignal.ecc.ECPublicKey), here a
// NIST P-256 point serialized uncompressed: 0x04, X, Y.
using System;
using System.Linq;
using System.Security.Cryptography;

namespace libsignal.ecc
{
    public class ECPublicKey
    {
        public const int KEY_SIZE = 65;

        internal ECPoint Point { get; }

        internal ECPublicKey(ECPoint point)
        {
            Point = point;
        }

        public byte[] serialize()
        {
            return new byte[] { 0x04 }.Concat(Point.X).Concat(Point.Y).ToArray();
        }

        public override bool Equals(object obj)
        {
            return obj is ECPublicKey other && serialize().SequenceEqual(other.serialize());
        }

        public override int GetHashCode()
        {
            return BitConverter.ToInt32(Point.X, 0);
        }
    }
}
