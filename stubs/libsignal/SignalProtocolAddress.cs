// Stands in for the Signal protocol library's SignalProtocolAddress: a peer's name and device id,
// equal by value so that stores can key on it.
namespace libsignal
{
    public class SignalProtocolAddress
    {
        public string Name { get; }
        public uint DeviceId { get; }

        public SignalProtocolAddress(string name, uint deviceId)
        {
            Name = name;
            DeviceId = deviceId;
        }

        public override bool Equals(object obj)
        {
            return obj is SignalProtocolAddress other && other.Name == Name && other.DeviceId == DeviceId;
        }

        public override int GetHashCode()
        {
            return (Name, DeviceId).GetHashCode();
        }

        public override string ToString()
        {
            return Name + ":" + DeviceId;
        }
    }
}
