/*
 * Encrypts a metadata value that must be a Guid as the UTF-8 bytes of its default text form, which
 * ParseDecryptedString reads back as a Guid.
 */
using System;
using System.Text;
using libsignal;
using libsignal.protocol;

namespace Eltaria.Signal.Services.MetadataEncryptors
{
    internal class GuidMetadataEncryptor : BaseMetadataEncryptor
    {
        protected override CiphertextMessage EncryptImpl(SessionCipher sessionCipher, object value)
        {
            var guid = (Guid)value;

            return sessionCipher.encrypt(Encoding.UTF8.GetBytes(guid.ToString()));
        }
    }
}
