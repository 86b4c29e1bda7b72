// Stands in for the Signal protocol library's SignalMessage (libsignal.protocol): the protobuf message
// of WhisperTextProtocol.cs as a CiphertextMessage, read from and written to its protobuf bytes.
using Google.Protobuf;
using libsignal.exceptions;

namespace libsignal.protocol
{
    public sealed partial class SignalMessage : CiphertextMessage
    {
        public SignalMessage(byte[] serialized) : this()
        {
            try
            {
                this.MergeFrom(serialized);
            }
            catch (InvalidProtocolBufferException e)
            {
                throw new InvalidMessageException("Malformed message", e);
            }

            if (!HasRatchetKey || !HasCounter || !HasPreviousCounter || !HasCiphertext)
            {
                throw new InvalidMessageException("Incomplete message");
            }
        }

        public override byte[] serialize() => this.ToByteArray();
    }
}
