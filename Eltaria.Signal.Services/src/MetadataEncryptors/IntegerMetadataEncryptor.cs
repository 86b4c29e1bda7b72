/*
 * Encrypts a metadata value that must be an int as UTF-8 decimal text, such as "42", which
 * ParseDecryptedString reads back as an int.
 */
using System.Text;
using libsignal;
using libsignal.protocol;

namespace Eltaria.Signal.Services.MetadataEncryptors
{
    internal class IntegerMetadataEncryptor : BaseMetadataEncryptor
    {
        protected override CiphertextMessage EncryptImpl(SessionCipher sessionCipher, object value)
        {
            var integer = (int)value;

            return sessionCipher.encrypt(Encoding.UTF8.GetBytes(integer.ToString()));
        }
    }
}
