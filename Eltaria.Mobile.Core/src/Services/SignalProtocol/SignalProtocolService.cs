/*
 * Stores the Signal protocol state of this device and hands it to libsignal as its records. Every
 * key, record and session is kept as a Base64 string inside one State object, which is serialized
 * to JSON under a single secure-storage entry. Every public method goes through Read or Update,
 * which take the same lock; Load fills the cached State from storage only on first use, and every
 * Update writes the whole State back right away. Pre-keys are never deleted one by one: they are
 * marked used, so their ids stay taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.SignalR.SignalProtocolEncryption.StorableEntities;
using Eltaria.Signal.Services.Entities;
using libsignal;
using libsignal.ecc;
using libsignal.state;

namespace Eltaria.Mobile.Core.Services.SignalProtocol
{
    /// <summary>
    /// Keeps the end-to-end encryption state of this device: its identity key pair and
    /// registration id, its one-time and signed pre-keys, the identities of the other users, the
    /// sessions with them, and the text and metadata of messages once decrypted. Every change is
    /// written at once to the device's secure storage, so the state survives a restart.
    /// </summary>
    public class SignalProtocolService : ServiceBase
    {
        /// <summary>
        /// The single secure-storage entry that holds the whole serialized State.
        /// </summary>
        private const string StorageKey = "signalprotocolstore";

        private static readonly object Instancelock = new object();
        private static SignalProtocolService _instance;

        /// <summary>
        /// Serializes every read and write of _state and its storage write, across all threads.
        /// </summary>
        private readonly object _stateLock = new object();
        /// <summary>
        /// Loaded lazily by Load and kept for the rest of the run; every method works on this same
        /// instance.
        /// </summary>
        private State _state;

        public static SignalProtocolService Instance
        {
            get
            {
                // Double-checked so the lock is taken only before the instance exists.
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new SignalProtocolService();
                    }

                return _instance;
            }
        }

        #region Own identity

        public void StoreIdentityKey(IdentityKeyPair identityKeyPair)
            => Update(s => s.IdentityKeyPairBase64 = Convert.ToBase64String(identityKeyPair.serialize()));

        public IdentityKeyPair GetIdentityKeyPair()
            => Read(s => s.IdentityKeyPairBase64 == null ? null : new IdentityKeyPair(Convert.FromBase64String(s.IdentityKeyPairBase64)));

        public void StoreRegistrationId(uint registrationId)
            => Update(s => s.RegistrationId = registrationId);

        public uint GetLocalRegistrationId()
            => Read(s => s.RegistrationId);

        #endregion

        #region Other users' identities

        /// <summary>
        /// Returns true when the identity replaced another one for that address.
        /// </summary>
        public bool SaveIdentity(SignalProtocolAddress address, IdentityKey identityKey)
        {
            // Keys are compared by their Base64 form, so equal bytes mean the same identity.
            var key = Convert.ToBase64String(identityKey.serialize());
            var replaced = false;
            Update(s =>
            {
                // Identities are keyed by the address name alone, so all devices of a user share
                // one record.
                var isNew = !s.Identities.TryGetValue(address.Name, out var existing);
                // True only for a known name whose key differs; a first sighting returns false.
                replaced = !isNew && existing.IdentityKeyBase64 != key;
                // Saving the same key again leaves the record as it was, with its timestamp and
                // FirstUse flag.
                if (isNew || replaced)
                {
                    // A replaced key gets a new record with FirstUse false, so a key change is not
                    // taken for a first use.
                    s.Identities[address.Name] = new StorableIdentityRecord
                    {
                        IdentityKeyBase64 = key,
                        VerifiedStatus = StorableVerifiedStatus.Default,
                        Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                        FirstUse = isNew,
                        NonBlockingApproval = false
                    };
                }
            });

            return replaced;
        }

        /// <summary>
        /// Trust on first use: a user whose identity was never seen is trusted, a known one only
        /// with the same key. A changed key is refused until the old identity is removed.
        /// </summary>
        public bool IsTrustedIdentity(SignalProtocolAddress address, IdentityKey identityKey, Direction direction)
            => Read(s => !s.Identities.TryGetValue(address.Name, out var record)
                         || record.IdentityKeyBase64 == Convert.ToBase64String(identityKey.serialize()));

        /// <summary>
        /// Null for a name never seen; the key is decoded from offset 0 of the stored bytes.
        /// </summary>
        public IdentityKey GetIdentity(SignalProtocolAddress address)
            => Read(s => s.Identities.TryGetValue(address.Name, out var record)
                ? new IdentityKey(Convert.FromBase64String(record.IdentityKeyBase64), 0)
                : null);

        /// <summary>
        /// The user id's string form must match the address name used by SaveIdentity for the
        /// removal to hit. Removing the record lets IsTrustedIdentity accept a new key for that
        /// user.
        /// </summary>
        public void RemoveIdentity(Guid userId)
            => Update(s => s.Identities.Remove(userId.ToString()));

        #endregion

        #region Pre-keys

        /// <summary>
        /// A used pre-key is neither loaded nor found, but still counts in TotalCount, so new ids
        /// never reuse it.
        /// </summary>
        public PreKeyRecord LoadPreKey(uint preKeyId)
            => Read(s => s.PreKeys.TryGetValue(preKeyId, out var record) && !record.IsUsed
                ? new PreKeyRecord(record.KeyId, new ECKeyPair(
                    Curve.decodePoint(Convert.FromBase64String(record.PublicKeyBase64), 0),
                    Curve.decodePrivatePoint(Convert.FromBase64String(record.PrivateKeyBase64))))
                : null);

        /// <summary>
        /// The record carries this device's public identity key, or null when no identity pair is
        /// stored yet.
        /// </summary>
        public void StorePreKey(uint preKeyId, PreKeyRecord record)
        {
            var identity = GetIdentityKeyPair();
            var keyPair = record.getKeyPair();
            // Storing an id again overwrites its record and clears IsUsed.
            Update(s => s.PreKeys[preKeyId] = new StorablePreKeyRecord
            {
                IdentityKeyBase64 = identity == null ? null : Convert.ToBase64String(identity.getPublicKey().serialize()),
                KeyId = preKeyId,
                PublicKeyBase64 = Convert.ToBase64String(keyPair.getPublicKey().serialize()),
                PrivateKeyBase64 = Convert.ToBase64String(keyPair.getPrivateKey().serialize()),
                IsUsed = false
            });
        }

        /// <summary>
        /// A used pre-key answers false, as if it were absent.
        /// </summary>
        public bool ContainsPreKey(uint preKeyId)
            => Read(s => s.PreKeys.TryGetValue(preKeyId, out var record) && !record.IsUsed);

        /// <summary>
        /// A pre-key is removed once a session was built from it: it is marked used.
        /// </summary>
        public void RemovePreKey(uint preKeyId)
            => Update(s =>
            {
                // An unknown id is ignored; a known one keeps its record but can no longer be
                // loaded.
                if (s.PreKeys.TryGetValue(preKeyId, out var record))
                    record.IsUsed = true;
            });

        /// <summary>
        /// Unlike RemovePreKey this deletes the records, so GetPreKeyStoreState starts again at id
        /// 0.
        /// </summary>
        public void RemovePreKeys()
            => Update(s => s.PreKeys.Clear());

        /// <summary>
        /// Next id is one past the highest id ever stored, 0 when none was.
        /// </summary>
        public PreKeyStoreState GetPreKeyStoreState()
            => Read(s => new PreKeyStoreState
            {
                UnusedCount = s.PreKeys.Values.Count(p => !p.IsUsed),
                TotalCount = s.PreKeys.Count,
                NextPreKeyId = s.PreKeys.Count == 0 ? 0 : s.PreKeys.Keys.Max() + 1
            });

        #endregion

        #region Signed pre-keys

        /// <summary>
        /// Null when the id is unknown.
        /// </summary>
        public SignedPreKeyRecord LoadSignedPreKey(uint signedPreKeyId)
            => Read(s => s.SignedPreKeys.TryGetValue(signedPreKeyId, out var record) ? ToRecord(record) : null);

        /// <summary>
        /// In the dictionary's enumeration order, not sorted by id or timestamp.
        /// </summary>
        public List<SignedPreKeyRecord> LoadSignedPreKeys()
            => Read(s => s.SignedPreKeys.Values.Select(ToRecord).ToList());

        public void StoreSignedPreKey(uint signedPreKeyId, SignedPreKeyRecord record)
        {
            var keyPair = record.getKeyPair();
            // Storing an id again overwrites the previous signed pre-key.
            Update(s => s.SignedPreKeys[signedPreKeyId] = new StorableSignedPreKeyRecord
            {
                SignedKeyId = signedPreKeyId,
                PublicKeyBase64 = Convert.ToBase64String(keyPair.getPublicKey().serialize()),
                PrivateKeyBase64 = Convert.ToBase64String(keyPair.getPrivateKey().serialize()),
                SignatureBase64 = Convert.ToBase64String(record.getSignature()),
                Timestamp = record.getTimestamp()
            });
        }

        public bool ContainsSignedPreKey(uint signedPreKeyId)
            => Read(s => s.SignedPreKeys.ContainsKey(signedPreKeyId));

        public void RemoveSignedPreKey(uint signedPreKeyId)
            => Update(s => s.SignedPreKeys.Remove(signedPreKeyId));

        /// <summary>
        /// Rebuilds the libsignal record from the stored id, timestamp, key pair and signature; the
        /// public point is decoded from offset 0.
        /// </summary>
        private static SignedPreKeyRecord ToRecord(StorableSignedPreKeyRecord record)
            => new SignedPreKeyRecord(record.SignedKeyId, record.Timestamp,
                new ECKeyPair(
                    Curve.decodePoint(Convert.FromBase64String(record.PublicKeyBase64), 0),
                    Curve.decodePrivatePoint(Convert.FromBase64String(record.PrivateKeyBase64))),
                Convert.FromBase64String(record.SignatureBase64));

        #endregion

        #region Sessions

        /// <summary>
        /// An address with no session gets a new, empty one.
        /// </summary>
        public SessionRecord LoadSession(SignalProtocolAddress address)
            => Read(s => s.Sessions.TryGetValue(address.ToString(), out var session)
                ? new SessionRecord(Convert.FromBase64String(session.RecordBase64))
                : new SessionRecord());

        /// <summary>
        /// Every device id with a stored session for this name, using the Name kept beside each
        /// session rather than parsing the key.
        /// </summary>
        public List<uint> GetSubDeviceSessions(string name)
            => Read(s => s.Sessions.Values.Where(x => x.Name == name).Select(x => x.DeviceId).ToList());

        /// <summary>
        /// Keyed by the address string, which covers both name and device, so each device of a user
        /// has its own session.
        /// </summary>
        public void StoreSession(SignalProtocolAddress address, SessionRecord record)
            => Update(s => s.Sessions[address.ToString()] = new StoredSession
            {
                Name = address.Name,
                DeviceId = address.DeviceId,
                RecordBase64 = Convert.ToBase64String(record.serialize())
            });

        /// <summary>
        /// True for any stored record, even one that was stored empty.
        /// </summary>
        public bool ContainsSession(SignalProtocolAddress address)
            => Read(s => s.Sessions.ContainsKey(address.ToString()));

        public void DeleteSession(SignalProtocolAddress address)
            => Update(s => s.Sessions.Remove(address.ToString()));

        /// <summary>
        /// Removes the sessions of every device of that name, leaving those of other names.
        /// </summary>
        public void DeleteAllSessions(string name)
            => Update(s =>
            {
                // The keys are copied to a list first because the dictionary cannot be changed
                // while it is being enumerated.
                foreach (var key in s.Sessions.Where(x => x.Value.Name == name).Select(x => x.Key).ToList())
                    s.Sessions.Remove(key);
            });

        #endregion

        #region Decrypted messages

        /// <summary>
        /// Saving the same message id again replaces the text.
        /// </summary>
        public void SaveDecryptedMessage(Guid messageId, string text)
            => Update(s => s.DecryptedMessages[messageId] = text);

        /// <summary>
        /// Null when the message was never saved or has been removed.
        /// </summary>
        public string GetDecryptedMessage(Guid messageId)
            => Read(s => s.DecryptedMessages.TryGetValue(messageId, out var text) ? text : null);

        public void RemoveDecryptedMessage(Guid messageId)
            => Update(s => s.DecryptedMessages.Remove(messageId));

        /// <summary>
        /// The dictionary is kept as given, so in this run later reads return the same instance;
        /// after a restart it comes back from JSON, and Json.NET may give its object values other
        /// types than the ones stored.
        /// </summary>
        public void SaveDecryptedMetadata(Guid messageId, Dictionary<string, object> metadata)
            => Update(s => s.DecryptedMetadatas[messageId] = metadata);

        public Dictionary<string, object> GetDecryptedMetadata(Guid messageId)
            => Read(s => s.DecryptedMetadatas.TryGetValue(messageId, out var metadata) ? metadata : null);

        public void RemoveDecryptedMetadata(Guid messageId)
            => Update(s => s.DecryptedMetadatas.Remove(messageId));

        #endregion

        /// <summary>
        /// Forgets everything: keys, identities, sessions and decrypted messages. A new identity is
        /// made the next time the protocol is initialized.
        /// </summary>
        public Task ClearEncryptedChat()
        {
            // One Update, so the state is emptied and written to storage in a single step.
            Update(s =>
            {
                s.IdentityKeyPairBase64 = null;
                s.RegistrationId = 0;
                s.Identities.Clear();
                s.PreKeys.Clear();
                s.SignedPreKeys.Clear();
                s.Sessions.Clear();
                s.DecryptedMessages.Clear();
                s.DecryptedMetadatas.Clear();
            });

            // The work is synchronous; the task is already complete on return.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Never writes to storage; the first call may read it through Load.
        /// </summary>
        private T Read<T>(Func<State, T> read)
        {
            lock (_stateLock)
            {
                return read(Load());
            }
        }

        /// <summary>
        /// The change and its storage write happen under one lock, so two updates never interleave
        /// their writes.
        /// </summary>
        private void Update(Action<State> update)
        {
            lock (_stateLock)
            {
                // Load returns the cached State, so the change is applied to the live instance
                // before being written.
                var state = Load();
                update(state);
                try
                {
                    // Blocks until the write ends; the whole State is written every time, whatever
                    // changed.
                    Microsoft.Maui.Storage.SecureStorage.SetAsync(StorageKey, JsonConvert.SerializeObject(state)).Wait();
                }
                catch (Exception ex)
                {
                    // The state stays in memory for this run even when it cannot be written.
                    AppLogger.Instance.TrackException(ex);
                }
            }
        }

        /// <summary>
        /// Reads storage only while nothing is cached; later calls return the cached State.
        /// </summary>
        private State Load()
        {
            if (_state != null)
                return _state;

            try
            {
                // Blocks on the storage read.
                var json = Microsoft.Maui.Storage.SecureStorage.GetAsync(StorageKey).Result;
                // A missing or empty entry leaves _state null, so the check below makes a fresh
                // State.
                _state = string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<State>(json);
            }
            catch (Exception ex)
            {
                // On a failed read the state starts empty, and the next Update writes that empty
                // state over the stored entry.
                AppLogger.Instance.TrackException(ex);
            }

            // The new State is cached, so storage is not read again in this run.
            return _state ??= new State();
        }

        /// <summary>
        /// A session as stored: the serialized SessionRecord with its name and device id kept
        /// apart, so lookups by name need no parsing of the key.
        /// </summary>
        private class StoredSession
        {
            public string Name { get; set; }
            public uint DeviceId { get; set; }
            public string RecordBase64 { get; set; }
        }

        /// <summary>
        /// The JSON shape kept in secure storage. Collections start empty so a fresh or partly
        /// written State never holds a null dictionary; Json.NET writes uint and Guid keys as
        /// strings and parses them back.
        /// </summary>
        private class State
        {
            public string IdentityKeyPairBase64 { get; set; }
            public uint RegistrationId { get; set; }
            public Dictionary<string, StorableIdentityRecord> Identities { get; set; } = new Dictionary<string, StorableIdentityRecord>();
            public Dictionary<uint, StorablePreKeyRecord> PreKeys { get; set; } = new Dictionary<uint, StorablePreKeyRecord>();
            public Dictionary<uint, StorableSignedPreKeyRecord> SignedPreKeys { get; set; } = new Dictionary<uint, StorableSignedPreKeyRecord>();
            public Dictionary<string, StoredSession> Sessions { get; set; } = new Dictionary<string, StoredSession>();
            public Dictionary<Guid, string> DecryptedMessages { get; set; } = new Dictionary<Guid, string>();
            public Dictionary<Guid, Dictionary<string, object>> DecryptedMetadatas { get; set; } = new Dictionary<Guid, Dictionary<string, object>>();
        }
    }
}
