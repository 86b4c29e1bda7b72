/*
 * Wraps chat server calls with libsignal one-to-one encryption. Initialize runs first: it loads or
 * creates the identity key, the registration id and signed pre-key 1, then tops up one-time
 * pre-keys on the server. SendMessage passes non-room and clear-text traffic through unchanged.
 * For encrypted one-to-one rooms it builds a session from the peer's bundle when none exists,
 * encrypts the body and each metadata value with one session cipher, and rewrites the request in
 * place. Decrypt and DecryptMetadata undo this using the sender's session, returning metadata
 * typed as Guid, int or string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using libsignal;
using libsignal.ecc;
using libsignal.protocol;
using libsignal.state;
using libsignal.util;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Signal.Services.Entities;
using Eltaria.Signal.Services.Extensions;
using Eltaria.Signal.Services.MetadataEncryptors;

namespace Eltaria.Signal.Services
{
    public class SignalService : ISignalService
    {
        private readonly InitializableIdentityKeyStore _identityKeyStore;
        private readonly IEltariaPreKeyStore _preKeyStore;
        private readonly SessionStore _sessionStore;
        private readonly SignedPreKeyStore _signedPreKeyStore;
        private readonly IServer _server;

        /// <summary>
        /// Renewal happens only while fewer than this many pre-keys are unused; with 10 or more
        /// unused, nothing is generated or uploaded.
        /// </summary>
        private const int UnusedPreKeyBundlesThresholdBeforeRenewal = 10;
        /// <summary>
        /// Current UTC time in whole milliseconds since the Unix epoch, stamped on a newly
        /// generated signed pre-key.
        /// </summary>
        public static ulong _currentTimeMillis => (ulong)(DateTime.UtcNow - Jan1st1970).TotalMilliseconds;
        private static readonly DateTime Jan1st1970 = new(year: 1970, month: 1, day: 1, hour: 0, minute: 0, second: 0, kind: DateTimeKind.Utc);

        /// <summary>
        /// Lookup uses the exact runtime type of a metadata value, so a value of any other type,
        /// such as a long, finds no encryptor and is left out of the sent metadata.
        /// </summary>
        private readonly Dictionary<Type, BaseMetadataEncryptor> _metadataEncryptors = new Dictionary<
            Type,
            BaseMetadataEncryptor>
        {
            { typeof(Guid), new GuidMetadataEncryptor() },
            { typeof(string), new StringMetadataEncryptor() },
            { typeof(int), new IntegerMetadataEncryptor() }
        };

        public SignalService
        (
            InitializableIdentityKeyStore identityKeyStore,
            IEltariaPreKeyStore preKeyStore,
            SessionStore sessionStore,
            SignedPreKeyStore signedPreKeyStore,
            IServer server
        )
        {
            _identityKeyStore = identityKeyStore;
            _preKeyStore = preKeyStore;
            _sessionStore = sessionStore;
            _signedPreKeyStore = signedPreKeyStore;
            _server = server;
        }

        public async Task Initialize(int numberOfBundleToStartWith)
        {
            var identityKeyPair = _identityKeyStore.GetIdentityKeyPair();
            var registrationId = _identityKeyStore.GetLocalRegistrationId();
            // Only signed pre-key id 1 is used, and every uploaded bundle names that same id.
            var signedPreKeyRecord = _signedPreKeyStore.LoadSignedPreKey(signedPreKeyId: 1);

            var signedPreKey = signedPreKeyRecord?.getKeyPair();
            var signedPreKeySignature = signedPreKeyRecord?.getSignature();

            // A missing piece causes all four to be regenerated together, so the new signature is
            // computed with the new identity private key over the new signed pre-key.
            if (identityKeyPair == null || registrationId == 0 || signedPreKey == null || signedPreKeySignature == null)
            {
                identityKeyPair = KeyHelper.generateIdentityKeyPair();
                registrationId = KeyHelper.generateRegistrationId(extendedRange: false);
                signedPreKey = Curve.generateKeyPair();
                signedPreKeySignature = Curve.calculateSignature(identityKeyPair.getPrivateKey(), signedPreKey.getPublicKey().serialize());

                _identityKeyStore.StoreIdentityKey(identityKeyPair);
                _identityKeyStore.StoreRegistrationId(registrationId);
                _signedPreKeyStore.StoreSignedPreKey(signedPreKeyId: 1, new SignedPreKeyRecord(1, _currentTimeMillis, signedPreKey, signedPreKeySignature));
            }

            //addPreKey
            await RenewPreKeyBundles(numberOfBundleToStartWith, identityKeyPair, registrationId, signedPreKey, signedPreKeySignature);
        }

        /// <summary>
        /// Uploads a batch of one-time pre-keys when the store runs low, and stores the private
        /// halves only after the server accepts the upload.
        /// </summary>
        private async Task RenewPreKeyBundles(int numberOfBundleToStartWith, IdentityKeyPair identityKeyPair, uint registrationId, ECKeyPair signedPreKey, byte[] signedPreKeySignature)
        {
            var preKeyStoreState = _preKeyStore.GetPreKeyStoreState();

            var backEndPublicIdentity = await _identityKeyStore.GetBackEndPublicIdentity();

            // The two identities are compared through their base64 text. When the back end holds a
            // different identity, local pre-keys are removed and the state is re-read, so the id
            // range below follows the state after removal. A null back-end identity skips this
            // check.
            if (backEndPublicIdentity != null && Convert.ToBase64String(backEndPublicIdentity) != Convert.ToBase64String(identityKeyPair.getPublicKey().serialize()))
            {
                _preKeyStore.RemovePreKeys();
                preKeyStoreState = _preKeyStore.GetPreKeyStoreState();
            }

            if (preKeyStoreState.UnusedCount < UnusedPreKeyBundlesThresholdBeforeRenewal)
            {
                var preKeyBundles = new List<PreKeyBundle>();
                var preKeyBundlesDictionary = new Dictionary<uint, PreKeyRecord>();

                // Ids run from NextPreKeyId up to, but not including, TotalCount plus the
                // requested count. With NextPreKeyId 30, TotalCount 30 and 20 requested, ids 30 to
                // 49 are made. A NextPreKeyId at or past that bound makes none, and an empty list
                // is uploaded.
                for (var i = preKeyStoreState.NextPreKeyId; i < preKeyStoreState.TotalCount + numberOfBundleToStartWith; i++)
                {
                    var preKeyPair = Curve.generateKeyPair();

                    PreKeyBundle preKeyBundle = new PreKeyBundle(
                        registrationId: registrationId,
                        deviceId: 1,
                        preKeyId: i,
                        preKeyPublic: preKeyPair.getPublicKey(),
                        signedPreKeyId: 1,
                        signedPreKeyPublic: signedPreKey.getPublicKey(),
                        signedPreKeySignature: signedPreKeySignature,
                        identityKey: identityKeyPair.getPublicKey()
                    );

                    // Bundles carry only public keys, while the full pairs wait here under their
                    // ids until the upload result is known.
                    preKeyBundlesDictionary.Add(i, new PreKeyRecord(preKeyBundle.getPreKeyId(), preKeyPair));
                    preKeyBundles.Add(preKeyBundle);
                }

                // A failed upload discards the generated pairs, so this method stores no pre-key
                // the server did not accept.
                if (await _server.UploadPreKeyBundles(preKeyBundles))
                {
                    foreach (var keyValuePair in preKeyBundlesDictionary)
                    {
                        _preKeyStore.StorePreKey(keyValuePair.Key, keyValuePair.Value);
                    }
                }
            }
        }

        public async Task<bool> SendMessage(Guid currentUserId, SendChatMessageRequestSdo message)
        {
            if (message.TargetedGroup != PushGroupKeySdo.ChatRoom)
            {
                return await _server.SendMessage(message);
            }

            var roomInfos = await _server.GetRoomConversationInfos(message.TargetedGroupId);

            if (roomInfos.EncryptionType == RoomEncryptionTypeSdo.ClearText)
            {
                return await _server.SendMessage(message);
            }

            if (roomInfos.ConversationType == RoomConversationTypeSdo.OneToOne)
            {
                // The peer is the first participant other than the sender. The address uses device
                // id 1, which is also the device id published in this service's bundles.
                var interlocutorUserId = roomInfos.ParticipantsIds.FirstOrDefault(u => u != currentUserId);

                var address = new SignalProtocolAddress(interlocutorUserId.ToString(), 1);

                CiphertextMessage ciphertextMessage;
                Dictionary<string, object> cipherMetadata = new Dictionary<string, object>();

                // An existing session yields a normal Signal message. Otherwise a session is first
                // built from the peer's published bundle.
                if (_sessionStore.ContainsSession(address))
                {
                    //Previous chat
                    var sessionCipher = new SessionCipher(_sessionStore, _preKeyStore, _signedPreKeyStore, _identityKeyStore, address);
                    // The body is encrypted first, and then each metadata value is encrypted as a
                    // separate message with the same cipher.
                    ciphertextMessage = sessionCipher.encrypt(Encoding.UTF8.GetBytes(message.Message));

                    if (message.Metadata != null)
                    {
                        //Handle all given metadata
                        foreach (var keyValuePair in message.Metadata)
                        {
                            // When Metadata is null, the request is still sent with an empty
                            // dictionary.
                            if (this._metadataEncryptors.TryGetValue(
                                key: keyValuePair.Value.GetType(),
                                value: out var metadataEncryptor))
                            {
                                cipherMetadata.Add(keyValuePair.Key, metadataEncryptor.Encrypt(sessionCipher, keyValuePair.Value));
                            }
                        }
                    }
                }
                else
                {
                    //First time chat
                    await AddSession(address);

                    // AddSession leaves no session when the server returns no bundle, and then
                    // nothing is sent.
                    if (!_sessionStore.ContainsSession(address))
                    {
                        return false;
                    }

                    var sessionCipher = new SessionCipher(_sessionStore, _preKeyStore, _signedPreKeyStore, _identityKeyStore, address);
                    ciphertextMessage = sessionCipher.encrypt(Encoding.UTF8.GetBytes(message.Message));
                    // The first message is re-parsed as a PreKeySignalMessage, so the receiver can
                    // build its side of the session from it.
                    ciphertextMessage = new PreKeySignalMessage(ciphertextMessage.serialize());

                    if (message.Metadata != null)
                    {
                        //Handle all given metadata
                        foreach (var keyValuePair in message.Metadata)
                        {
                            if (this._metadataEncryptors.TryGetValue(
                                key: keyValuePair.Value.GetType(),
                                value: out var metadataEncryptor))
                            {
                                // Metadata here takes the handshake form because the receiver
                                // decodes each value with the body's EncryptionType.
                                cipherMetadata.Add(keyValuePair.Key, metadataEncryptor.EncryptWithHandShake(sessionCipher, keyValuePair.Value));
                            }
                        }
                    }
                }

                // The caller's request object is overwritten: its plain body and metadata are
                // replaced by base64 ciphertext.
                message.Message = Convert.ToBase64String(ciphertextMessage.serialize());
                message.Metadata = cipherMetadata;

                // The flag follows the runtime type of the ciphertext rather than the branch
                // taken, and ChatMessageExtensions relies on it to rebuild the ciphertext.
                if (ciphertextMessage is PreKeySignalMessage)
                {
                    message.EncryptionType = ChatMessageEncryptionTypeSdo.EncryptedWithHandshake;
                }
                else
                {
                    message.EncryptionType = ChatMessageEncryptionTypeSdo.Encrypted;
                }

                return await _server.SendMessage(message);
            }

            // Encrypted rooms that are not one-to-one are not sent.
            return false;
        }

        public async Task<string> Decrypt(ChatMessagePayloadSdo message)
        {
            // Clear-text messages and traffic outside chat rooms return Message unchanged.
            if (message.EncryptionType == ChatMessageEncryptionTypeSdo.ClearText || message.TargetedGroup != PushGroupKeySdo.ChatRoom)
            {
                return message.Message;
            }

            var ciphertextMessage = message.GetCiphertextMessage();
            // The cipher targets the creator at device id 1, the same address form the sender
            // used.
            var sessionCipher = this.GetSessionCipher(message);

            return this.DecryptCiphertextMessage(sessionCipher, ciphertextMessage);
        }

        private SessionCipher GetSessionCipher(ChatMessagePayloadSdo message)
        {
            var senderAddress = new SignalProtocolAddress(message.CreatorId.ToString(), 1);

            //Read the Session
            return new SessionCipher(_sessionStore, _preKeyStore, _signedPreKeyStore, _identityKeyStore, senderAddress);
        }

        public async Task<Dictionary<string, object>> DecryptMetadata(ChatMessagePayloadSdo message)
        {
            if (message.EncryptionType == ChatMessageEncryptionTypeSdo.ClearText || message.TargetedGroup != PushGroupKeySdo.ChatRoom)
            {
                return message.Metadata;
            }

            var metadata = new Dictionary<string, object>();

            // Encrypted metadata that is null or empty yields an empty dictionary, while the
            // clear-text path returns Metadata as it is.
            if (message.Metadata != null && message.Metadata.Any())
            {
                var sessionCipher = this.GetSessionCipher(message);

                foreach (var keyValuePair in message.Metadata)
                {
                    // Each value is decoded with the body's EncryptionType and decrypted with one
                    // shared cipher, in dictionary order.
                    var ciphertextMessage = message.GetMetadataCipherTextMessage(keyValuePair.Value);

                    var decryptedString = this.DecryptCiphertextMessage(sessionCipher, ciphertextMessage);

                    // Types are restored from the text, so a string value such as "42" comes back
                    // as int 42.
                    metadata.Add(keyValuePair.Key, decryptedString.ParseDecryptedString());
                }
            }

            return metadata;
        }

        /// <summary>
        /// A handshake message is decrypted as such, letting libsignal build the session from local
        /// pre-keys. Other ciphertext is re-parsed from its bytes as a SignalMessage.
        /// </summary>
        private string DecryptCiphertextMessage(SessionCipher sessionCipher, CiphertextMessage ciphertextMessage)
        {
            if (ciphertextMessage is PreKeySignalMessage)
            {
                return Encoding.UTF8.GetString(sessionCipher.decrypt((PreKeySignalMessage)ciphertextMessage));
            }

            return Encoding.UTF8.GetString(sessionCipher.decrypt(new SignalMessage(ciphertextMessage.serialize())));
        }

        /// <summary>
        /// Does nothing when a session exists or when no bundle is returned. The caller checks the
        /// session store afterwards.
        /// </summary>
        private async Task AddSession(SignalProtocolAddress address)
        {
            if (!_sessionStore.ContainsSession(address))
            {
                var sessionBuilder = new SessionBuilder(_sessionStore, _preKeyStore, _signedPreKeyStore, _identityKeyStore, address);

                PreKeyBundle preKeyBundle = await _server.GetPreKeyBundle(address);

                if (preKeyBundle == null)
                {
                    return;
                }

                // Processing the bundle saves the new session in the session store that
                // SendMessage's new SessionCipher then reads.
                sessionBuilder.process(preKeyBundle);
            }
        }
    }
}
