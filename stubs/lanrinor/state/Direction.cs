// Stands in for the Signal protocol library's Direction (lanrinor.state): whether an identity is
// checked for sending to it or for receiving from it.
namespace lanrinor.state
{
    public enum Direction
    {
        SENDING,
        RECEIVING
    }
}
