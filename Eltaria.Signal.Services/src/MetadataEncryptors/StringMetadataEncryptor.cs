/*
 * Encrypts a metadata value that must be a string as its UTF-8 bytes; a value of any other type
 * makes the cast throw.
 */
using System.Text;
using libsignal;
using libsignal.protocol;

namespace Eltaria.Signal.Services.MetadataEncryptors
{
    internal class StringMetadataEncryptor : BaseMetadataEncryptor
    {
        protected override CiphertextMessage EncryptImpl(SessionCipher sessionCipher, object value)
        {
            var text = (string)value;

            return sessionCipher.encrypt(Encoding.UTF8.GetBytes(text));
        }
    }
}
