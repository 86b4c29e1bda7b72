// Stands in for the Signal protocol library's KeyHelper (libsignal.util): new identities and
// registration ids.
using System.Security.Cryptography;
using libsignal.ecc;

namespace libsignal.util
{
    public class KeyHelper
    {
        public static IdentityKeyPair generateIdentityKeyPair()
        {
            var keyPair = Curve.generateKeyPair();
            return new IdentityKeyPair(new IdentityKey(keyPair.getPublicKey()), keyPair.getPrivateKey());
        }

        /// <summary>
        /// Never 0, which callers read as "no registration id".
        /// </summary>
        public static uint generateRegistrationId(bool extendedRange)
        {
            return (uint)RandomNumberGenerator.GetInt32(1, extendedRange ? int.MaxValue : 16381);
        }
    }
}
