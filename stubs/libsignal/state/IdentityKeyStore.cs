// Stands in for the Signal protocol library's IdentityKeyStore (libsignal.state): the app implements it.
namespace libsignal.state
{
    public interface IdentityKeyStore
    {
        IdentityKeyPair GetIdentityKeyPair();

        uint GetLocalRegistrationId();

        bool SaveIdentity(SignalProtocolAddress address, IdentityKey identityKey);

        bool IsTrustedIdentity(SignalProtocolAddress address, IdentityKey identityKey, Direction direction);

        IdentityKey GetIdentity(SignalProtocolAddress address);
    }
}
