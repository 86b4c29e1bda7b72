/*
 * Implements the identity, pre-key, session and signed pre-key store interfaces that the Signal
 * protocol code calls into. All members except two forward unchanged to the SignalProtocolService
 * singleton, which holds the actual keys and sessions, so this class keeps no state of its own.
 * The two exceptions are these: the current user id is read from the app's signed-in profile, and
 * the backend's copy of this user's public identity is fetched through the shared Web API client.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.SignalProtocol;
using Eltaria.Mobile.Core.Services.SignalR.SignalProtocolEncryption.StorableEntities;
using Eltaria.Signal.Common;
using Eltaria.Signal.Services.Entities;
using Eltaria.Signal.Services;
using libsignal;
using libsignal.state;

namespace Eltaria.Mobile.Core.Services.SignalR.SignalProtocolEncryption
{
    /// <summary>
    /// The class is internal to the assembly. Because it holds no fields, every instance reads and
    /// writes the same stored keys and sessions.
    /// </summary>
    class SignalProtocolStorage : InitializableIdentityKeyStore, IEltariaPreKeyStore, SessionStore, SignedPreKeyStore
    {
        public void StoreIdentityKey(IdentityKeyPair identityKeyPair)
            => SignalProtocolService.Instance.StoreIdentityKey(identityKeyPair);

        /// <summary>
        /// Keyed by user id rather than by a protocol address, unlike the other identity members.
        /// </summary>
        public void RemoveIdentity(Guid userId)
            => SignalProtocolService.Instance.RemoveIdentity(userId);

        public void StoreRegistrationId(uint registrationId)
            => SignalProtocolService.Instance.StoreRegistrationId(registrationId);

        public IdentityKeyPair GetIdentityKeyPair()
            => SignalProtocolService.Instance.GetIdentityKeyPair();

        public uint GetLocalRegistrationId()
            => SignalProtocolService.Instance.GetLocalRegistrationId();

        /// <summary>
        /// Whether an identity is saved or trusted, including how Direction is used, is decided
        /// entirely by the service.
        /// </summary>
        public bool SaveIdentity(SignalProtocolAddress address, IdentityKey identityKey)
            => SignalProtocolService.Instance.SaveIdentity(address, identityKey);

        public bool IsTrustedIdentity(SignalProtocolAddress address, IdentityKey identityKey, Direction direction)
            => SignalProtocolService.Instance.IsTrustedIdentity(address, identityKey, direction);

        public IdentityKey GetIdentity(SignalProtocolAddress address)
            => SignalProtocolService.Instance.GetIdentity(address);

        public PreKeyRecord LoadPreKey(uint preKeyId)
            => SignalProtocolService.Instance.LoadPreKey(preKeyId);

        public void StorePreKey(uint preKeyId, PreKeyRecord record)
            => SignalProtocolService.Instance.StorePreKey(preKeyId, record);

        public bool ContainsPreKey(uint preKeyId)
            => SignalProtocolService.Instance.ContainsPreKey(preKeyId);

        public void RemovePreKey(uint preKeyId)
            => SignalProtocolService.Instance.RemovePreKey(preKeyId);

        public void RemovePreKeys()
            => SignalProtocolService.Instance.RemovePreKeys();

        public PreKeyStoreState GetPreKeyStoreState()
            => SignalProtocolService.Instance.GetPreKeyStoreState();

        public SessionRecord LoadSession(SignalProtocolAddress address)
            => SignalProtocolService.Instance.LoadSession(address);

        /// <summary>
        /// Like DeleteAllSessions, this is keyed by the address name alone rather than a full
        /// address, so it spans every device id under that name.
        /// </summary>
        public List<uint> GetSubDeviceSessions(string name)
            => SignalProtocolService.Instance.GetSubDeviceSessions(name);

        public void StoreSession(SignalProtocolAddress address, SessionRecord record)
            => SignalProtocolService.Instance.StoreSession(address, record);

        public bool ContainsSession(SignalProtocolAddress address)
            => SignalProtocolService.Instance.ContainsSession(address);

        public void DeleteSession(SignalProtocolAddress address)
            => SignalProtocolService.Instance.DeleteSession(address);

        public void DeleteAllSessions(string name)
            => SignalProtocolService.Instance.DeleteAllSessions(name);

        public SignedPreKeyRecord LoadSignedPreKey(uint signedPreKeyId)
            => SignalProtocolService.Instance.LoadSignedPreKey(signedPreKeyId);

        public List<SignedPreKeyRecord> LoadSignedPreKeys()
            => SignalProtocolService.Instance.LoadSignedPreKeys();

        public void StoreSignedPreKey(uint signedPreKeyId, SignedPreKeyRecord record)
            => SignalProtocolService.Instance.StoreSignedPreKey(signedPreKeyId, record);

        public bool ContainsSignedPreKey(uint signedPreKeyId)
            => SignalProtocolService.Instance.ContainsSignedPreKey(signedPreKeyId);

        public void RemoveSignedPreKey(uint signedPreKeyId)
            => SignalProtocolService.Instance.RemoveSignedPreKey(signedPreKeyId);

        /// <summary>
        /// Requires a signed-in profile, because the property chain is read without null checks.
        /// </summary>
        public Guid GetCurrentUserId()
        {
            return EltariaApp.Instance.CurrentUserProfile.User.Id;
        }

        /// <summary>
        /// Returns the identity bytes the backend holds for the current user. It returns null when
        /// the request throws or the response is null, so callers must handle null rather than an
        /// exception.
        /// </summary>
        public async Task<byte[]> GetBackEndPublicIdentity()
        {
            try
            {
                var response = await WebApiHttpClient.Instance.GetAsync<GetPublicIdentityResponse>(
                    "e2ee/identities/my"
                );

                return response?.Identity;
            }
            catch (Exception ex)
            {
                // The failure is reported to the logger but not propagated, and callers see only
                // the null result.
                AppLogger.Instance.TrackException(ex);
                return null;
            }
        }

        /// <summary>
        /// The service's task is returned without being awaited, so any exception surfaces to
        /// whoever awaits it.
        /// </summary>
        public Task ClearEncryptedChat()
            => SignalProtocolService.Instance.ClearEncryptedChat();
    }
}
