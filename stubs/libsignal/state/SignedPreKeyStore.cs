// Stands in for the Signal protocol library's SignedPreKeyStore (libsignal.state): the app implements it.
using System.Collections.Generic;

namespace libsignal.state
{
    public interface SignedPreKeyStore
    {
        SignedPreKeyRecord LoadSignedPreKey(uint signedPreKeyId);

        List<SignedPreKeyRecord> LoadSignedPreKeys();

        void StoreSignedPreKey(uint signedPreKeyId, SignedPreKeyRecord record);

        bool ContainsSignedPreKey(uint signedPreKeyId);

        void RemoveSignedPreKey(uint signedPreKeyId);
    }
}
