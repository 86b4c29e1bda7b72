// Stands in for the Signal protocol library's Direction (libsignal.state): whether an identity is
// checked for sending to it or for receiving from it.
namespace libsignal.state
{
    public enum Direction
    {
        SENDING,
        RECEIVING
    }
}
