// Stands in for the Signal protocol library's SessionCipher: encrypts for and decrypts from one peer
// on the session its SessionStore holds. Each message has its own key from a hash chain, ratcheted
// with a new P-256 agreement whenever the peer answers; the body is sealed with AES-256-GCM over the
// message header and both identities, so a changed byte makes decryption fail. Decrypting consumes
// the message's key: the same message can't be read twice.
using System;
using System.Linq;
using System.Security.Cryptography;
using Google.Protobuf;
using libsignal.ecc;
using libsignal.exceptions;
using libsignal.protocol;
using libsignal.state;
using static libsignal.state.SessionStructure.Types;
using static libsignal.state.SessionStructure.Types.Chain.Types;

namespace libsignal
{
    public class SessionCipher
    {
        private const int MaxMessageKeys = 2000;

        private readonly SessionStore sessionStore;
        private readonly IdentityKeyStore identityKeyStore;
        private readonly SessionBuilder sessionBuilder;
        private readonly PreKeyStore preKeyStore;
        private readonly SignalProtocolAddress remoteAddress;

        public SessionCipher(SessionStore sessionStore, PreKeyStore preKeyStore, SignedPreKeyStore signedPreKeyStore, IdentityKeyStore identityKeyStore, SignalProtocolAddress remoteAddress)
        {
            this.sessionStore = sessionStore;
            this.preKeyStore = preKeyStore;
            this.identityKeyStore = identityKeyStore;
            this.remoteAddress = remoteAddress;
            sessionBuilder = new SessionBuilder(sessionStore, preKeyStore, signedPreKeyStore, identityKeyStore, remoteAddress);
        }

        /// <summary>
        /// A PreKeySignalMessage while the peer hasn't answered on this session, else a SignalMessage.
        /// </summary>
        public CiphertextMessage encrypt(byte[] paddedMessage)
        {
            var record = sessionStore.LoadSession(remoteAddress);
            var state = record?.State ?? throw new InvalidMessageException("No session for " + remoteAddress);

            if (!identityKeyStore.IsTrustedIdentity(remoteAddress, new IdentityKey(state.RemoteIdentityPublic.ToByteArray(), 0), Direction.SENDING))
            {
                throw new UntrustedIdentityException(remoteAddress.Name);
            }

            var chainKey = state.SenderChain.ChainKey;
            var message = new SignalMessage { RatchetKey = state.SenderChain.SenderRatchetKey, Counter = chainKey.Index, PreviousCounter = state.PreviousCounter };
            message.Ciphertext = ByteString.CopyFrom(Seal(SessionBuilder.MessageKeyOf(chainKey), Header(message, state.LocalRegistrationId, state.LocalIdentityPublic, state.RemoteIdentityPublic), paddedMessage));
            state.SenderChain.ChainKey = SessionBuilder.NextChainKey(chainKey);
            sessionStore.StoreSession(remoteAddress, record);

            var pending = state.PendingPreKey;
            if (pending == null)
            {
                return message;
            }

            var preKeyMessage = new PreKeySignalMessage
            {
                RegistrationId = state.LocalRegistrationId,
                SignedPreKeyId = (uint)pending.SignedPreKeyId,
                BaseKey = pending.BaseKey,
                IdentityKey = state.LocalIdentityPublic,
                Message = message.ToByteString()
            };
            if (pending.HasPreKeyId)
            {
                preKeyMessage.PreKeyId = pending.PreKeyId;
            }

            return preKeyMessage;
        }

        /// <summary>
        /// Opens the session the message's sender started, unless it is already open, then decrypts.
        /// </summary>
        public byte[] decrypt(PreKeySignalMessage ciphertext)
        {
            var record = sessionStore.LoadSession(remoteAddress) ?? new SessionRecord();
            var theirIdentity = new IdentityKey(ciphertext.IdentityKey.ToByteArray(), 0);

            if (!identityKeyStore.IsTrustedIdentity(remoteAddress, theirIdentity, Direction.RECEIVING))
            {
                throw new UntrustedIdentityException(remoteAddress.Name);
            }

            var message = new SignalMessage(ciphertext.Message.ToByteArray());
            byte[] plaintext;

            if (record.States.Any(s => s.AliceBaseKey == ciphertext.BaseKey))
            {
                plaintext = Decrypt(record, message);
            }
            else
            {
                var state = sessionBuilder.process(ciphertext, theirIdentity);
                plaintext = Decrypt(state, message);
                record.Promote(state, null);
                if (ciphertext.HasPreKeyId)
                {
                    preKeyStore.RemovePreKey(ciphertext.PreKeyId);
                }
            }

            sessionStore.StoreSession(remoteAddress, record);
            identityKeyStore.SaveIdentity(remoteAddress, theirIdentity);
            return plaintext;
        }

        public byte[] decrypt(SignalMessage ciphertext)
        {
            var record = sessionStore.LoadSession(remoteAddress);
            if (record?.State == null)
            {
                // libsignal throws NoSessionException when there is no session. This stub throws
                // InvalidMessageException, so a caller that catches NoSessionException won't see
                // this case.
                throw new InvalidMessageException("No session for " + remoteAddress);
            }

            var plaintext = Decrypt(record, ciphertext);
            sessionStore.StoreSession(remoteAddress, record);
            return plaintext;
        }

        /// <summary>
        /// Tries the current state, then the archived ones; the one that decrypts becomes current.
        /// </summary>
        private byte[] Decrypt(SessionRecord record, SignalMessage message)
        {
            InvalidMessageException failure = null;

            foreach (var state in record.States)
            {
                var copy = state.Clone();
                try
                {
                    var plaintext = Decrypt(copy, message);
                    record.Promote(copy, state);
                    return plaintext;
                }
                catch (InvalidMessageException e)
                {
                    failure = e;
                }
            }

            throw new InvalidMessageException("No session state decrypts the message", failure);
        }

        private byte[] Decrypt(SessionStructure state, SignalMessage message)
        {
            var chain = state.ReceiverChains.FirstOrDefault(c => c.SenderRatchetKey == message.RatchetKey);

            if (chain == null)
            {
                ECPublicKey theirRatchet;
                try
                {
                    theirRatchet = Curve.decodePoint(message.RatchetKey.ToByteArray(), 0);
                }
                catch (InvalidKeyException e)
                {
                    throw new InvalidMessageException("Bad ratchet key", e);
                }

                // Keys of their previous chain's unread messages are kept before moving on.
                if (state.ReceiverChains.Count > 0)
                {
                    SkipTo(state.ReceiverChains.Last(), message.PreviousCounter);
                }

                chain = SessionBuilder.StepReceivingChain(state, theirRatchet);
            }

            var messageKey = MessageKeyFor(chain, message.Counter);
            var plaintext = Open(messageKey, Header(message, state.RemoteRegistrationId, state.RemoteIdentityPublic, state.LocalIdentityPublic), message.Ciphertext.ToByteArray());
            // The peer answered: the session no longer needs pre-key messages.
            state.PendingPreKey = null;
            return plaintext;
        }

        private static MessageKey MessageKeyFor(Chain chain, uint counter)
        {
            if (counter < chain.ChainKey.Index)
            {
                // libsignal throws DuplicateMessageException here, and it passes straight out to
                // the caller. In this stub the InvalidMessageException is caught by
                // Decrypt(record), which tries the other states and then ends with "No session
                // state decrypts the message".
                var kept = chain.MessageKeys.FirstOrDefault(k => k.Index == counter)
                    ?? throw new InvalidMessageException("Message " + counter + " was already read");
                chain.MessageKeys.Remove(kept);
                return kept;
            }

            SkipTo(chain, counter);
            var messageKey = SessionBuilder.MessageKeyOf(chain.ChainKey);
            chain.ChainKey = SessionBuilder.NextChainKey(chain.ChainKey);
            return messageKey;
        }

        private static void SkipTo(Chain chain, uint counter)
        {
            if (counter > chain.ChainKey.Index + MaxMessageKeys)
            {
                throw new InvalidMessageException("Message " + counter + " is too far ahead");
            }

            while (chain.ChainKey.Index < counter)
            {
                chain.MessageKeys.Add(SessionBuilder.MessageKeyOf(chain.ChainKey));
                chain.ChainKey = SessionBuilder.NextChainKey(chain.ChainKey);
            }

            while (chain.MessageKeys.Count > MaxMessageKeys)
            {
                chain.MessageKeys.RemoveAt(0);
            }
        }

        /// <summary>
        /// What the cipher authenticates besides the body: the sender's registration id, sender and
        /// receiver identities, and the message's ratchet key and counters.
        /// </summary>
        private static byte[] Header(SignalMessage message, uint senderRegistrationId, ByteString senderIdentity, ByteString receiverIdentity)
        {
            var header = new SignalMessage { RatchetKey = message.RatchetKey, Counter = message.Counter, PreviousCounter = message.PreviousCounter };
            // libsignal's MAC covers both identities and the serialized message but not the
            // registration id; here the sender's id is bound as well.
            return SessionBuilder.Concat(BitConverter.GetBytes(senderRegistrationId), senderIdentity.ToByteArray(), receiverIdentity.ToByteArray(), header.ToByteArray());
        }

        private static byte[] Seal(MessageKey key, byte[] associatedData, byte[] plaintext)
        {
            var sealedText = new byte[plaintext.Length + 16];
            // libsignal encrypts with AES-256-CBC and appends an 8-byte truncated HMAC-SHA256.
            // This stub uses AES-GCM with a 16-byte tag, so a sealed body is 16 bytes longer than
            // its plaintext: 32 plaintext bytes give 48.
            using var aes = new AesGcm(key.CipherKey.ToByteArray(), 16);
            aes.Encrypt(key.Iv.ToByteArray(), plaintext, sealedText.AsSpan(0, plaintext.Length), sealedText.AsSpan(plaintext.Length), associatedData);
            return sealedText;
        }

        private static byte[] Open(MessageKey key, byte[] associatedData, byte[] sealedText)
        {
            if (sealedText.Length < 16)
            {
                throw new InvalidMessageException("Message too short");
            }

            var plaintext = new byte[sealedText.Length - 16];
            try
            {
                using var aes = new AesGcm(key.CipherKey.ToByteArray(), 16);
                aes.Decrypt(key.Iv.ToByteArray(), sealedText.AsSpan(0, plaintext.Length), sealedText.AsSpan(plaintext.Length), plaintext, associatedData);
            }
            catch (CryptographicException e)
            {
                throw new InvalidMessageException("Message was changed or isn't for this session", e);
            }

            return plaintext;
        }
    }
}
