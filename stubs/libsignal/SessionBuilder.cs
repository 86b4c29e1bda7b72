// Stands in for the Signal protocol library's SessionBuilder: opens a session with a peer from its
// pre-key bundle (sender side) or from its first PreKeySignalMessage (receiver side). The shared
// secret comes from four P-256 agreements (identities, signed pre-key, base key, one-time pre-key);
// from it HKDF-SHA256 derives the root key that the ratchet of SessionCipher starts from.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Google.Protobuf;
using libsignal.ecc;
using libsignal.exceptions;
using libsignal.protocol;
using libsignal.state;
using static libsignal.state.SessionStructure.Types;
using static libsignal.state.SessionStructure.Types.Chain.Types;

namespace libsignal
{
    public class SessionBuilder
    {
        private readonly SessionStore sessionStore;
        private readonly PreKeyStore preKeyStore;
        private readonly SignedPreKeyStore signedPreKeyStore;
        private readonly IdentityKeyStore identityKeyStore;
        private readonly SignalProtocolAddress remoteAddress;

        public SessionBuilder(SessionStore sessionStore, PreKeyStore preKeyStore, SignedPreKeyStore signedPreKeyStore, IdentityKeyStore identityKeyStore, SignalProtocolAddress remoteAddress)
        {
            this.sessionStore = sessionStore;
            this.preKeyStore = preKeyStore;
            this.signedPreKeyStore = signedPreKeyStore;
            this.identityKeyStore = identityKeyStore;
            this.remoteAddress = remoteAddress;
        }

        /// <summary>
        /// Stores a new session whose messages are PreKeySignalMessages until the peer answers. A
        /// signed pre-key whose signature fails is refused.
        /// </summary>
        public void process(PreKeyBundle preKey)
        {
            var theirIdentity = preKey.getIdentityKey();

            if (!identityKeyStore.IsTrustedIdentity(remoteAddress, theirIdentity, Direction.SENDING))
            {
                throw new UntrustedIdentityException(remoteAddress.Name);
            }

            if (!Curve.verifySignature(theirIdentity.getPublicKey(), preKey.getSignedPreKey().serialize(), preKey.getSignedPreKeySignature()))
            {
                throw new InvalidKeyException("Invalid signature on the signed pre-key");
            }

            var ourIdentity = identityKeyStore.GetIdentityKeyPair();
            var baseKey = Curve.generateKeyPair();
            // libsignal puts 32 bytes of 0xFF ahead of these agreements before deriving; this stub
            // joins only the agreements, so the keys it derives differ from the real library's.
            var secret = Concat(
                Curve.calculateAgreement(preKey.getSignedPreKey(), ourIdentity.getPrivateKey()),
                Curve.calculateAgreement(theirIdentity.getPublicKey(), baseKey.getPrivateKey()),
                Curve.calculateAgreement(preKey.getSignedPreKey(), baseKey.getPrivateKey()),
                preKey.getPreKey() == null ? Array.Empty<byte>() : Curve.calculateAgreement(preKey.getPreKey(), baseKey.getPrivateKey()));

            // libsignal keeps the second 32 derived bytes as a receiving chain on the peer's
            // signed pre-key. This stub passes no sending ratchet here, so those bytes go unused
            // and there is no receiving chain until the peer answers.
            var state = NewState(ourIdentity.getPublicKey(), theirIdentity, Kdf(secret, "Session", 64), null);
            state.RemoteRegistrationId = preKey.getRegistrationId();
            state.AliceBaseKey = ByteString.CopyFrom(baseKey.getPublicKey().serialize());
            state.PendingPreKey = new PendingPreKey { SignedPreKeyId = (int)preKey.getSignedPreKeyId(), BaseKey = state.AliceBaseKey };
            if (preKey.getPreKey() != null)
            {
                state.PendingPreKey.PreKeyId = preKey.getPreKeyId();
            }
            // The signed pre-key is the peer's first ratchet key.
            StepSendingChain(state, Curve.generateKeyPair(), preKey.getSignedPreKey());

            var record = sessionStore.LoadSession(remoteAddress) ?? new SessionRecord();
            record.Promote(state, null);
            sessionStore.StoreSession(remoteAddress, record);
            identityKeyStore.SaveIdentity(remoteAddress, theirIdentity);
        }

        /// <summary>
        /// Receiver side: the state the sender of message opened, its sending chain on our signed
        /// pre-key. Nothing is stored here.
        /// </summary>
        internal SessionStructure process(PreKeySignalMessage message, IdentityKey theirIdentity)
        {
            var signedPreKey = signedPreKeyStore.LoadSignedPreKey(message.SignedPreKeyId)?.getKeyPair()
                ?? throw new InvalidMessageException("No signed pre-key " + message.SignedPreKeyId);
            var preKey = message.HasPreKeyId
                ? preKeyStore.LoadPreKey(message.PreKeyId)?.getKeyPair() ?? throw new InvalidMessageException("No pre-key " + message.PreKeyId)
                : null;

            var ourIdentity = identityKeyStore.GetIdentityKeyPair();
            var baseKey = Curve.decodePoint(message.BaseKey.ToByteArray(), 0);
            var secret = Concat(
                Curve.calculateAgreement(theirIdentity.getPublicKey(), signedPreKey.getPrivateKey()),
                Curve.calculateAgreement(baseKey, ourIdentity.getPrivateKey()),
                Curve.calculateAgreement(baseKey, signedPreKey.getPrivateKey()),
                preKey == null ? Array.Empty<byte>() : Curve.calculateAgreement(baseKey, preKey.getPrivateKey()));

            var state = NewState(ourIdentity.getPublicKey(), theirIdentity, Kdf(secret, "Session", 64), signedPreKey);
            state.RemoteRegistrationId = message.RegistrationId;
            state.AliceBaseKey = message.BaseKey;
            return state;
        }

        private SessionStructure NewState(IdentityKey ourIdentity, IdentityKey theirIdentity, byte[] derived, ECKeyPair sendingRatchet)
        {
            return new SessionStructure
            {
                SessionVersion = 3,
                LocalIdentityPublic = ByteString.CopyFrom(ourIdentity.serialize()),
                RemoteIdentityPublic = ByteString.CopyFrom(theirIdentity.serialize()),
                LocalRegistrationId = identityKeyStore.GetLocalRegistrationId(),
                RootKey = ByteString.CopyFrom(derived, 0, 32),
                PreviousCounter = 0,
                SenderChain = sendingRatchet == null ? null : NewChain(sendingRatchet.getPublicKey(), sendingRatchet.getPrivateKey(), derived.Skip(32).ToArray())
            };
        }

        /// <summary>
        /// Ratchet step on our side: a new sending chain from a new ratchet key and their current one.
        /// </summary>
        internal static void StepSendingChain(SessionStructure state, ECKeyPair ourRatchet, ECPublicKey theirRatchet)
        {
            var derived = Kdf(Curve.calculateAgreement(theirRatchet, ourRatchet.getPrivateKey()), "Ratchet", 64, state.RootKey.ToByteArray());
            // libsignal stores one less than the old chain's index here, never below zero; this
            // stub stores the index itself.
            state.PreviousCounter = state.SenderChain?.ChainKey.Index ?? 0;
            state.RootKey = ByteString.CopyFrom(derived, 0, 32);
            state.SenderChain = NewChain(ourRatchet.getPublicKey(), ourRatchet.getPrivateKey(), derived.Skip(32).ToArray());
        }

        /// <summary>
        /// Ratchet step on their side: the receiving chain of their new ratchet key, then our answer to it.
        /// </summary>
        internal static Chain StepReceivingChain(SessionStructure state, ECPublicKey theirRatchet)
        {
            var ourRatchetPrivate = Curve.decodePrivatePoint(state.SenderChain.SenderRatchetKeyPrivate.ToByteArray());
            var derived = Kdf(Curve.calculateAgreement(theirRatchet, ourRatchetPrivate), "Ratchet", 64, state.RootKey.ToByteArray());
            state.RootKey = ByteString.CopyFrom(derived, 0, 32);
            var chain = NewChain(theirRatchet, null, derived.Skip(32).ToArray());
            state.ReceiverChains.Add(chain);
            if (state.ReceiverChains.Count > 5)
            {
                state.ReceiverChains.RemoveAt(0);
            }

            StepSendingChain(state, Curve.generateKeyPair(), theirRatchet);
            return chain;
        }

        private static Chain NewChain(ECPublicKey ratchetKey, ECPrivateKey ratchetKeyPrivate, byte[] chainKey)
        {
            var chain = new Chain
            {
                SenderRatchetKey = ByteString.CopyFrom(ratchetKey.serialize()),
                ChainKey = new ChainKey { Index = 0, Key = ByteString.CopyFrom(chainKey) }
            };
            if (ratchetKeyPrivate != null)
            {
                chain.SenderRatchetKeyPrivate = ByteString.CopyFrom(ratchetKeyPrivate.serialize());
            }

            return chain;
        }

        internal static ChainKey NextChainKey(ChainKey chainKey)
        {
            return new ChainKey { Index = chainKey.Index + 1, Key = ByteString.CopyFrom(HMACSHA256.HashData(chainKey.Key.ToByteArray(), new byte[] { 2 })) };
        }

        /// <summary>
        /// The AES-256-GCM key and nonce of the message at this chain key's index.
        /// </summary>
        internal static MessageKey MessageKeyOf(ChainKey chainKey)
        {
            var seed = HMACSHA256.HashData(chainKey.Key.ToByteArray(), new byte[] { 1 });
            // libsignal takes 80 bytes here (cipher key, MAC key and IV) for AES-CBC with
            // HMAC-SHA256. This stub takes 44 for AES-GCM, so neither can read messages made by
            // the other.
            var derived = Kdf(seed, "MessageKeys", 44);
            return new MessageKey { Index = chainKey.Index, CipherKey = ByteString.CopyFrom(derived, 0, 32), Iv = ByteString.CopyFrom(derived, 32, 12) };
        }

        internal static byte[] Kdf(byte[] secret, string info, int length, byte[] salt = null)
        {
            // libsignal uses the info strings WhisperText, WhisperRatchet and WhisperMessageKeys.
            // The labels this stub passes differ, so none of its derived keys matches the real
            // library's.
            return HKDF.DeriveKey(HashAlgorithmName.SHA256, secret, length, salt ?? new byte[32], Encoding.ASCII.GetBytes(info));
        }

        internal static byte[] Concat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();
    }
}
