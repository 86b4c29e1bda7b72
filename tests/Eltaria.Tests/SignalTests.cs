/*
 * Runs SignalService's chat encryption between two users held entirely in memory. Each User
 * implements every store SignalService needs plus IServer, and all users share one dictionary of
 * pre-key bundle queues, so a bundle one uploads is one the other can fetch. Send captures the
 * request the service hands to the server, and Deliver turns that request into the payload the
 * recipient decrypts. The tests cover a first message that sets up a session, replies both ways,
 * tampered and replayed messages, and the cases where the service sends in clear or sends nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Signal.Common.Extensions;
using Eltaria.Signal.Services;
using Eltaria.Signal.Services.Entities;
using libsignal;
using libsignal.exceptions;
using libsignal.state;
using Xunit;

namespace Eltaria.Tests
{
    public class SignalTests
    {
        [Fact]
        public async Task Chat_TextAndMetadata_GoEncryptedFromOneUserToTheOther_AndBack()
        {
            var (alice, bob) = await TwoUsers();
            var postId = Guid.NewGuid();

            // The metadata mixes a Guid, an int, a string and a long; the long must be absent from
            // the sent metadata, while the other three decrypt back with their types.
            var first = await alice.Send("Bonjour Bob", new Dictionary<string, object> { ["postId"] = postId, ["count"] = 42, ["title"] = "Réunion", ["size"] = 3L });

            // alice has no session with bob yet, so the first message goes with a handshake.
            Assert.Equal(ChatMessageEncryptionTypeSdo.EncryptedWithHandshake, first.EncryptionType);
            Assert.NotEqual("Bonjour Bob", first.Message);
            Assert.False(first.Metadata.ContainsKey("size"));
            // Deliver is called afresh for each decryption, and both calls carry the same
            // encrypted text.
            Assert.Equal("Bonjour Bob", await bob.Service.Decrypt(alice.Deliver(first)));
            var metadata = await bob.Service.DecryptMetadata(alice.Deliver(first));
            Assert.Equal(postId, metadata["postId"]);
            Assert.Equal(42, metadata["count"]);
            Assert.Equal("Réunion", metadata["title"]);

            var reply = await bob.Send("Salut Alice");
            // bob holds a session from the handshake, so his reply is plainly Encrypted, and so is
            // alice's next message once she has read it.
            Assert.Equal(ChatMessageEncryptionTypeSdo.Encrypted, reply.EncryptionType);
            Assert.Equal("Salut Alice", await alice.Service.Decrypt(bob.Deliver(reply)));

            var again = await alice.Send("À demain");
            Assert.Equal(ChatMessageEncryptionTypeSdo.Encrypted, again.EncryptionType);
            Assert.Equal("À demain", await bob.Service.Decrypt(alice.Deliver(again)));
        }

        [Fact]
        public async Task Chat_TamperedOrReplayedMessage_IsRefused_AndTheGenuineOneStillReads()
        {
            var (alice, bob) = await TwoUsers();
            var sent = await alice.Send("Le code est 1234");
            var tampered = alice.Deliver(sent);
            var bytes = Convert.FromBase64String(tampered.Message);
            // Flips the lowest bit of the fifth byte from the end, keeping the length, so the
            // message no longer matches what alice encrypted.
            bytes[bytes.Length - 5] ^= 0x01;
            tampered.Message = Convert.ToBase64String(bytes);

            // The refused attempt must not use up session state, since the genuine message
            // decrypts right after it.
            await Assert.ThrowsAsync<InvalidMessageException>(() => bob.Service.Decrypt(tampered));
            Assert.Equal("Le code est 1234", await bob.Service.Decrypt(alice.Deliver(sent)));
            // Decrypting the same genuine message a second time is a replay and is refused.
            await Assert.ThrowsAsync<InvalidMessageException>(() => bob.Service.Decrypt(alice.Deliver(sent)));
        }

        [Fact]
        public async Task SendMessage_ClearRoomsGoAsGiven_WithoutPeerBundleOrInGroupRoomsNothingIsSent()
        {
            var (alice, bob) = await TwoUsers();

            // Room is the one object both users share, so these changes apply to both of them.
            alice.Room.EncryptionType = RoomEncryptionTypeSdo.ClearText;
            var clear = await alice.Send("en clair");
            Assert.Equal("en clair", clear.Message);
            Assert.Equal(ChatMessageEncryptionTypeSdo.ClearText, clear.EncryptionType);

            alice.Room.EncryptionType = RoomEncryptionTypeSdo.EndToEndEncrypted;
            alice.Room.ConversationType = RoomConversationTypeSdo.Group;
            // A group room with end-to-end encryption gets nothing sent, so Send returns null.
            Assert.Null(await alice.Send("groupe"));

            alice.Room.ConversationType = RoomConversationTypeSdo.OneToOne;
            // This clears the shared dictionary, removing both users' bundles, so alice can fetch
            // none for bob.
            alice.Bundles.Clear();
            Assert.Null(await alice.Send("sans bundle"));
        }

        private static async Task<(User, User)> TwoUsers()
        {
            // Keyed by user id as text, which matches the address name GetPreKeyBundle looks up.
            var bundles = new Dictionary<string, Queue<PreKeyBundle>>();
            var alice = new User(bundles);
            var bob = new User(bundles);
            alice.Room = bob.Room = new ChatRoomConversationInfosSdo
            {
                ParticipantsIds = new[] { alice.Id, bob.Id },
                ConversationType = RoomConversationTypeSdo.OneToOne,
                EncryptionType = RoomEncryptionTypeSdo.EndToEndEncrypted
            };
            // Both users are initialised before either sends, since a send to a peer needs that
            // peer's bundle and Send returns null without one.
            await alice.Service.Initialize(3);
            await bob.Service.Initialize(3);
            return (alice, bob);
        }

        /// <summary>
        /// One user's device: its stores in memory, and the server as far as the chat encryption uses it.
        /// Bundles travel as the SDOs of Eltaria.Signal.Common.
        /// </summary>
        private class User : InitializableIdentityKeyStore, IEltariaPreKeyStore, SessionStore, SignedPreKeyStore, IServer
        {
            public Guid Id { get; } = Guid.NewGuid();
            public SignalService Service { get; }
            public Dictionary<string, Queue<PreKeyBundle>> Bundles { get; }
            public ChatRoomConversationInfosSdo Room { get; set; }
            /// <summary>
            /// Holds the request the service last passed to IServer.SendMessage; Send resets it
            /// first so a stale request is never returned.
            /// </summary>
            private SendChatMessageRequestSdo _sent;
            private IdentityKeyPair _identity;
            private uint _registrationId;
            private readonly Dictionary<SignalProtocolAddress, IdentityKey> _identities = new();
            /// <summary>
            /// Records are kept as serialized bytes, so every load builds a new object and a change
            /// to it counts only once it is stored again.
            /// </summary>
            private readonly Dictionary<uint, byte[]> _preKeys = new();
            private readonly Dictionary<uint, byte[]> _signedPreKeys = new();
            private readonly Dictionary<SignalProtocolAddress, byte[]> _sessions = new();

            public User(Dictionary<string, Queue<PreKeyBundle>> bundles)
            {
                Bundles = bundles;
                // The same object serves as identity, pre-key, session and signed pre-key store
                // and as the server.
                Service = new SignalService(this, this, this, this, this);
            }

            public async Task<SendChatMessageRequestSdo> Send(string text, Dictionary<string, object> metadata = null)
            {
                _sent = null;
                // Each message gets a new TargetedGroupId; GetRoomConversationInfos ignores the id
                // and always answers with Room.
                var request = new SendChatMessageRequestSdo { TargetedGroup = PushGroupKeySdo.ChatRoom, TargetedGroupId = Guid.NewGuid(), Message = text, Metadata = metadata };
                // The captured request is returned only on a reported success, otherwise null.
                return await Service.SendMessage(Id, request) ? _sent : null;
            }

            /// <summary>
            /// Builds a new payload on each call with CreatorId set to the sender, so giving a
            /// returned payload a new Message leaves the sent request untouched.
            /// </summary>
            public ChatMessagePayloadSdo Deliver(SendChatMessageRequestSdo sent) => new ChatMessagePayloadSdo
            {
                TargetedGroup = sent.TargetedGroup, CreatorId = Id, Message = sent.Message, Metadata = sent.Metadata, EncryptionType = sent.EncryptionType
            };

            public Task<bool> SendMessage(SendChatMessageRequestSdo message) { _sent = message; return Task.FromResult(true); }
            public Task<ChatRoomConversationInfosSdo> GetRoomConversationInfos(Guid roomId) => Task.FromResult(Room);
            public Task<bool> UploadPreKeyBundles(List<PreKeyBundle> preKeyBundles)
            {
                // Replaces this user's queue, and each bundle passes through ToSdo and FromSdo, so
                // a peer receives what survives the SDO form.
                Bundles[Id.ToString()] = new Queue<PreKeyBundle>(preKeyBundles.Select(b => b.ToSdo().FromSdo()));
                return Task.FromResult(true);
            }
            public Task<PreKeyBundle> GetPreKeyBundle(SignalProtocolAddress address)
                => Task.FromResult(Bundles.TryGetValue(address.Name, out var queue) && queue.Count > 0 ? queue.Dequeue() : null);

            public IdentityKeyPair GetIdentityKeyPair() => _identity;
            public uint GetLocalRegistrationId() => _registrationId;
            /// <summary>
            /// Stores a copy rebuilt from the serialized pair, not the caller's object.
            /// </summary>
            public void StoreIdentityKey(IdentityKeyPair identityKeyPair) => _identity = new IdentityKeyPair(identityKeyPair.serialize());
            public void StoreRegistrationId(uint registrationId) => _registrationId = registrationId;
            public Guid GetCurrentUserId() => Id;
            /// <summary>
            /// Gives the user's own public identity key serialized, or null before an identity is
            /// stored.
            /// </summary>
            public Task<byte[]> GetBackEndPublicIdentity() => Task.FromResult(_identity?.getPublicKey().serialize());
            /// <summary>
            /// Overwrites any key known for the address and always reports true.
            /// </summary>
            public bool SaveIdentity(SignalProtocolAddress address, IdentityKey identityKey) { _identities[address] = identityKey; return true; }
            public bool IsTrustedIdentity(SignalProtocolAddress address, IdentityKey identityKey, Direction direction)
                => !_identities.TryGetValue(address, out var known) || known.Equals(identityKey);
            public IdentityKey GetIdentity(SignalProtocolAddress address) => _identities.GetValueOrDefault(address);

            /// <summary>
            /// Every stored key counts as unused; with keys under ids 0, 1 and 2 this gives
            /// UnusedCount 3, TotalCount 3 and NextPreKeyId 3.
            /// </summary>
            public PreKeyStoreState GetPreKeyStoreState() => new PreKeyStoreState { UnusedCount = _preKeys.Count, TotalCount = _preKeys.Count, NextPreKeyId = (uint)_preKeys.Count };
            public void RemovePreKeys() => _preKeys.Clear();
            public PreKeyRecord LoadPreKey(uint preKeyId) => _preKeys.TryGetValue(preKeyId, out var r) ? new PreKeyRecord(r) : null;
            public void StorePreKey(uint preKeyId, PreKeyRecord record) => _preKeys[preKeyId] = record.serialize();
            public bool ContainsPreKey(uint preKeyId) => _preKeys.ContainsKey(preKeyId);
            public void RemovePreKey(uint preKeyId) => _preKeys.Remove(preKeyId);

            public SignedPreKeyRecord LoadSignedPreKey(uint signedPreKeyId) => _signedPreKeys.TryGetValue(signedPreKeyId, out var r) ? new SignedPreKeyRecord(r) : null;
            public List<SignedPreKeyRecord> LoadSignedPreKeys() => _signedPreKeys.Values.Select(r => new SignedPreKeyRecord(r)).ToList();
            public void StoreSignedPreKey(uint signedPreKeyId, SignedPreKeyRecord record) => _signedPreKeys[signedPreKeyId] = record.serialize();
            public bool ContainsSignedPreKey(uint signedPreKeyId) => _signedPreKeys.ContainsKey(signedPreKeyId);
            public void RemoveSignedPreKey(uint signedPreKeyId) => _signedPreKeys.Remove(signedPreKeyId);

            /// <summary>
            /// A missing session gives a new empty record rather than null.
            /// </summary>
            public SessionRecord LoadSession(SignalProtocolAddress address) => _sessions.TryGetValue(address, out var r) ? new SessionRecord(r) : new SessionRecord();
            public List<uint> GetSubDeviceSessions(string name) => _sessions.Keys.Where(a => a.Name == name).Select(a => a.DeviceId).ToList();
            public void StoreSession(SignalProtocolAddress address, SessionRecord record) => _sessions[address] = record.serialize();
            public bool ContainsSession(SignalProtocolAddress address) => _sessions.ContainsKey(address);
            public void DeleteSession(SignalProtocolAddress address) => _sessions.Remove(address);
            /// <summary>
            /// ToList copies the matching keys first, because removing from a Dictionary while
            /// enumerating its keys throws.
            /// </summary>
            public void DeleteAllSessions(string name) { foreach (var a in _sessions.Keys.Where(a => a.Name == name).ToList()) _sessions.Remove(a); }
        }
    }
}
