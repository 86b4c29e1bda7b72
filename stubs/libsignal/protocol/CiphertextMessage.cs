// Stands in for the Signal protocol library's CiphertextMessage (libsignal.protocol): what a
// SessionCipher produces, a SignalMessage or, while the session is unanswered, a PreKeySignalMessage.
namespace libsignal.protocol
{
    public abstract class CiphertextMessage
    {
        public abstract byte[] serialize();
    }
}
