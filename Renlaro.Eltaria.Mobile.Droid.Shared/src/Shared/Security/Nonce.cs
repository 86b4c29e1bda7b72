using System.Security.Cryptography;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.Security
{
    /// <summary>
    /// The random number sent with an attestation request, which the signed answer must carry
    /// back.
    /// </summary>
    public static class Nonce
    {
        public static byte[] Generate(int length)
        {
            return RandomNumberGenerator.GetBytes(length);
        }
    }
}
