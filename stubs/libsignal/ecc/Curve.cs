// Stands in for the Signal protocol library's curve functions (libsignal.ecc.Curve): keys on NIST
// P-256 with .NET's ECDiffieHellman for agreement and ECDsa (SHA-256) for signatures.
using System;
using System.Linq;
using System.Security.Cryptography;
using libsignal.exceptions;

namespace libsignal.ecc
{
    public class Curve
    {
        private static readonly ECCurve P256 = ECCurve.NamedCurves.nistP256;

        public static ECKeyPair generateKeyPair()
        {
            using var ecdh = ECDiffieHellman.Create(P256);
            var parameters = ecdh.ExportParameters(true);
            return new ECKeyPair(new ECPublicKey(parameters.Q), new ECPrivateKey(parameters));
        }

        /// <summary>
        /// Reads an uncompressed point from offset; a point off the curve is refused.
        /// </summary>
        public static ECPublicKey decodePoint(byte[] bytes, int offset)
        {
            // The library reads a Curve25519 key as type byte 0x05 and 32 bytes, but this reads
            // 0x04 then a 32-byte X and a 32-byte Y, so it refuses keys the library encodes.
            if (bytes == null || bytes.Length - offset < ECPublicKey.KEY_SIZE || bytes[offset] != 0x04)
            {
                throw new InvalidKeyException("Bad public key");
            }

            var point = new ECPoint
            {
                X = bytes.Skip(offset + 1).Take(32).ToArray(),
                Y = bytes.Skip(offset + 33).Take(32).ToArray()
            };
            try
            {
                using var ecdh = ECDiffieHellman.Create(new ECParameters { Curve = P256, Q = point });
            }
            catch (CryptographicException e)
            {
                throw new InvalidKeyException("Bad public key", e);
            }
            return new ECPublicKey(point);
        }

        public static ECPrivateKey decodePrivatePoint(byte[] bytes)
        {
            using var ecdh = ECDiffieHellman.Create(new ECParameters { Curve = P256, D = bytes });
            return new ECPrivateKey(ecdh.ExportParameters(true));
        }

        public static byte[] calculateAgreement(ECPublicKey publicKey, ECPrivateKey privateKey)
        {
            using var ours = ECDiffieHellman.Create(privateKey.Parameters);
            using var theirs = ECDiffieHellman.Create(new ECParameters { Curve = P256, Q = publicKey.Point });
            return ours.DeriveRawSecretAgreement(theirs.PublicKey);
        }

        /// <summary>
        /// Signs with ECDSA over SHA-256 rather than the library's XEdDSA, so only this stub's
        /// verifySignature accepts the result.
        /// </summary>
        public static byte[] calculateSignature(ECPrivateKey signingKey, byte[] message)
        {
            using var ecdsa = ECDsa.Create(signingKey.Parameters);
            return ecdsa.SignData(message, HashAlgorithmName.SHA256);
        }

        public static bool verifySignature(ECPublicKey signingKey, byte[] message, byte[] signature)
        {
            if (signingKey == null || message == null || signature == null)
            {
                return false;
            }

            using var ecdsa = ECDsa.Create(new ECParameters { Curve = P256, Q = signingKey.Point });
            return ecdsa.VerifyData(message, signature, HashAlgorithmName.SHA256);
        }
    }
}
