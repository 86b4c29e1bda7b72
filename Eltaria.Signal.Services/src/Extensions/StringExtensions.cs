/*
 * Reverses the typing done when metadata was encrypted. Decrypted text becomes a Guid if it parses
 * as one, else an int, else it stays a string, so "42" becomes 42.
 */
using System;

namespace Eltaria.Signal.Services.Extensions
{
    public static class StringExtensions
    {
        public static object ParseDecryptedString(this string decryptedString)
        {
            if (Guid.TryParse(decryptedString, out var valueAsGuid))
            {
                return valueAsGuid;
            }

            if (int.TryParse(decryptedString, out var valueAsInteger))
            {
                return valueAsInteger;
            }

            return decryptedString;
        }
    }
}
