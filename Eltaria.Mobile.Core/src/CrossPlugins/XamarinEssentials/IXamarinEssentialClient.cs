/*
 * Collects the platform services the core needs behind one interface: token and login storage,
 * key-value preferences, email, clipboard, device, application, connection and display
 * information, main-thread dispatch, and persistent storage for the libsignal protocol state
 * (identity keys, registration id, pre-keys, signed pre-keys, sessions and trusted identities),
 * plus a cache of decrypted message text and metadata keyed by message id.
 */
using libsignal;
using libsignal.state;
using Eltaria.DataObject.Diagnostic;
using Eltaria.Signal.Services.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.CrossPlugins.XamarinEssentials
{
    public interface IXamarinEssentialClient
    {
        Task SaveUserToken(string token);
        Task<string> LoadUserToken();

        Task SaveUserLoginIdentifier(string loginId);
        Task<string> LoadUserLoginIdentifier();

        void Vibrate(int milliseconds);

        void ForceConnectionCheck();

        /// <summary>
        /// The bool, date, remove, clear and contains calls take an optional sharedKey, but the
        /// string getter and setter have none, so strings can only be read and written without one.
        /// </summary>
        bool PreferencesGetBool(string key, bool defaultValue, string sharedKey = null);

        void PreferencesSetBool(string key, bool value, string sharedKey = null);

        void RemovePreference(string key, string sharedKey = null);

        void ClearPreferences(string sharedKey = null);

        bool PreferencesContainsKey(string key, string sharedKey = null);

        string PreferencesGetString(string key, string defaultValue);

        void PreferencesSetString(string key, string value);
        DateTime PreferencesGetDate(string key, DateTime defaultValue, string sharedKey = null);
        void PreferencesSetDate(string key, DateTime value, string sharedKey = null);

        /// <summary>
        /// With recipients left null and usePlainText left true, the caller supplies only subject
        /// and body.
        /// </summary>
        Task SendEmail(string subject, string body, List<string> recipients = null, bool usePlainText = true);

        DeviceInfos GetDeviceInfos();

        ApplicationInfos GetApplicationInfos();

        ConnectionInfos GetConnectionInfos();

        DisplayInfos GetDisplayInfos();

        void InitializeConnectionState();

        Task CliboardSetTextAsync(string text);

        /// <summary>
        /// These three members let background code reach the main thread, either by capturing its
        /// SynchronizationContext, queueing an action without waiting, or awaiting a function's
        /// result.
        /// </summary>
        Task<System.Threading.SynchronizationContext> GetMainThreadSynchronizationContextAsync();

        void BeginInvokeOnMainThread(Action action);

        Task<T> InvokeOnMainThreadAsync<T>(Func<T> func);

        /// <summary>
        /// From here the members match the operations of libsignal's identity, pre-key, signed
        /// pre-key and session stores, so a protocol store can delegate to this client.
        /// </summary>
        void StoreIdentityKey(IdentityKeyPair identityKeyPair);

        void RemoveIdentity(Guid userId);

        void StoreSignedPreKey(uint signedPreKeyId, SignedPreKeyRecord record);

        void StoreRegistrationId(uint registrationId);

        IdentityKeyPair GetIdentityKeyPair();

        uint GetLocalRegistrationId();

        void StorePreKey(uint preKeyId, PreKeyRecord record);

        void StoreSession(SignalProtocolAddress address, SessionRecord record);

        bool ContainsSession(SignalProtocolAddress address);

        void DeleteSession(SignalProtocolAddress address);

        /// <summary>
        /// Takes only the name part of an address and covers every session under that name, unlike
        /// the single-session calls that take a full SignalProtocolAddress.
        /// </summary>
        void DeleteAllSessions(string name);

        SignedPreKeyRecord LoadSignedPreKey(uint signedPreKeyId);

        List<uint> GetSubDeviceSessions(string name);

        List<SignedPreKeyRecord> LoadSignedPreKeys();

        SessionRecord LoadSession(SignalProtocolAddress address);

        bool ContainsSignedPreKey(uint signedPreKeyId);

        void RemoveSignedPreKey(uint signedPreKeyId);

        void RemovePreKey(uint preKeyId);

        void RemovePreKeys();

        bool ContainsPreKey(uint preKeyId);

        PreKeyRecord LoadPreKey(uint preKeyId);

        PreKeyStoreState GetPreKeyStoreState();

        bool SaveIdentity(SignalProtocolAddress address, IdentityKey identityKey);

        bool IsTrustedIdentity(SignalProtocolAddress address, IdentityKey identityKey, Direction direction);

        IdentityKey GetIdentity(SignalProtocolAddress address);

        /// <summary>
        /// Decrypted text and metadata are stored per message Guid; each has its own save, get and
        /// remove call, and ClearEncryptedChat is the bulk removal.
        /// </summary>
        void SaveDecryptedMessage(Guid messageId, string text);

        string GetDecryptedMessage(Guid messageId);

        void RemoveDecryptedMessage(Guid messageId);

        void SaveDecryptedMetadata(Guid messageId, Dictionary<string, object> metadata);

        Dictionary<string, object> GetDecryptedMetadata(Guid messageId);

        void RemoveDecryptedMetadata(Guid messageId);

        void ClearEncryptedChat();
    }
}
