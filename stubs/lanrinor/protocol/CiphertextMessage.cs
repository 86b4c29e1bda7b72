// Stands in for the Signal protocol library's CiphertextMessage (lanrinor.protocol): what a
// SessionCipher produces, a SignalMessage or, while the session is unanswered, a PreKeySignalMessage.
namespace lanrinor.protocol
{
    public abstract class CiphertextMessage
    {
        public abstract byte[] serialize();
    }
}
