// Stands in for the Signal protocol library's PreKeyStore (libsignal.state): the app implements it.
namespace libsignal.state
{
    public interface PreKeyStore
    {
        PreKeyRecord LoadPreKey(uint preKeyId);

        void StorePreKey(uint preKeyId, PreKeyRecord record);

        bool ContainsPreKey(uint preKeyId);

        void RemovePreKey(uint preKeyId);
    }
}
