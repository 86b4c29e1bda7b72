/*
 * Extends libsignal's identity store with saving a generated identity key and registration id, and
 * with fetching the public identity held by the back end.
 */
using System;
using System.Threading.Tasks;
using libsignal;
using libsignal.state;

namespace Eltaria.Signal.Services
{
    public interface InitializableIdentityKeyStore : IdentityKeyStore
    {
        void StoreIdentityKey(libsignal.IdentityKeyPair identityKeyPair);

        void StoreRegistrationId(uint registrationId);

        Guid GetCurrentUserId();

        Task<byte[]> GetBackEndPublicIdentity();
    }
}
