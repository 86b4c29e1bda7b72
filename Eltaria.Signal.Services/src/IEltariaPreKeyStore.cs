/*
 * Extends libsignal's pre-key store with a state snapshot and bulk pre-key removal.
 */
using Eltaria.Signal.Services.Entities;

namespace Eltaria.Signal.Services
{
    public interface IEltariaPreKeyStore : libsignal.state.PreKeyStore
    {
        PreKeyStoreState GetPreKeyStoreState();

        void RemovePreKeys();
    }
}
