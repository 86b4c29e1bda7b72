/*
 * Turns the base64 text of a received chat payload, or of one of its metadata values, into a
 * libsignal ciphertext object ready for decryption. The payload's EncryptionType picks the
 * wrapper: EncryptedWithHandshake yields a PreKeySignalMessage, Encrypted yields a SignalMessage,
 * and any other type throws ArgumentOutOfRangeException.
 */
using System;
using libsignal.protocol;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push.Payload.Chat;

namespace Eltaria.Signal.Services.Extensions
{
    public static class ChatMessageExtensions
    {
        public static CiphertextMessage GetCiphertextMessage(this ChatMessagePayloadSdo message)
        {
            var decodedMessage = Convert.FromBase64String(message.Message);

            return message.EncryptionType switch
            {
                ChatMessageEncryptionTypeSdo.EncryptedWithHandshake => new PreKeySignalMessage(decodedMessage),
                ChatMessageEncryptionTypeSdo.Encrypted => new SignalMessage(decodedMessage),
                _ => throw new ArgumentOutOfRangeException(nameof(message.EncryptionType), "Un message non chiffré a été transmis dans une room chiffrée")
            };
        }

        public static CiphertextMessage GetMetadataCipherTextMessage(this ChatMessagePayloadSdo message, object value)
        {
            var valueAsString = value as string;
            var decodedMessage = Convert.FromBase64String(valueAsString);

            // Metadata values are parsed with the body's encryption type, so every value of one
            // payload takes the same wrapper as its body. Text that is not valid base64 makes
            // Convert.FromBase64String throw.
            return message.EncryptionType switch
            {
                ChatMessageEncryptionTypeSdo.EncryptedWithHandshake => new PreKeySignalMessage(decodedMessage),
                ChatMessageEncryptionTypeSdo.Encrypted => new SignalMessage(decodedMessage),
                _ => throw new ArgumentOutOfRangeException(nameof(message.EncryptionType), "Un message non chiffré a été transmis dans une room chiffrée")
            };
        }
    }
}
