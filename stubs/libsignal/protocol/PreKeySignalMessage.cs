// Stands in for the Signal protocol library's PreKeySignalMessage (libsignal.protocol): the protobuf
// message of WhisperTextProtocol.cs as a CiphertextMessage; it carries what the receiver needs to
// open the session, and the first SignalMessage.
using Google.Protobuf;
using libsignal.exceptions;

namespace libsignal.protocol
{
    public sealed partial class PreKeySignalMessage : CiphertextMessage
    {
        public PreKeySignalMessage(byte[] serialized) : this()
        {
            try
            {
                this.MergeFrom(serialized);
            }
            catch (InvalidProtocolBufferException e)
            {
                throw new InvalidMessageException("Malformed pre-key message", e);
            }

            if (!HasSignedPreKeyId || !HasBaseKey || !HasIdentityKey || !HasMessage)
            {
                throw new InvalidMessageException("Incomplete pre-key message");
            }
        }

        public override byte[] serialize() => this.ToByteArray();
    }
}
