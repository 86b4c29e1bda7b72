/*
 * Encrypts one metadata value through a Signal session and returns it as base64 text. Subclasses
 * turn the value into plaintext bytes and encrypt them, and the base class serializes the result.
 * The handshake form first re-parses the serialized bytes as a PreKeySignalMessage, as SendMessage
 * does for a first message's body.
 */
using System;
using libsignal;
using libsignal.protocol;

namespace Eltaria.Signal.Services.MetadataEncryptors
{
    internal abstract class BaseMetadataEncryptor
    {
        protected abstract CiphertextMessage EncryptImpl(SessionCipher sessionCipher, object value);

        public string Encrypt(SessionCipher sessionCipher, object value)
        {
            var ciphertextMessage = this.EncryptImpl(sessionCipher, value);

            return Convert.ToBase64String(ciphertextMessage.serialize());
        }

        public string EncryptWithHandShake(SessionCipher sessionCipher, object value)
        {
            var ciphertextMessage = this.EncryptImpl(sessionCipher, value);
            var handshakeCipherMetadata = new PreKeySignalMessage(ciphertextMessage.serialize());

            return Convert.ToBase64String(handshakeCipherMetadata.serialize());
        }
    }
}
