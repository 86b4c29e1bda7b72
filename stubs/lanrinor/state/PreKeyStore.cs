// Stands in for the Signal protocol library's PreKeyStore (lanrinor.state): the app implements it.
namespace lanrinor.state
{
    public interface PreKeyStore
    {
        PreKeyRecord LoadPreKey(uint preKeyId);

        void StorePreKey(uint preKeyId, PreKeyRecord record);

        bool ContainsPreKey(uint preKeyId);

        void RemovePreKey(uint preKeyId);
    }
}
