/*
 * Snapshot of one party's libsignal protocol state: its identity key pair and registration id, the
 * trusted identity keys and sessions keyed by address, and the prekeys and signed prekeys keyed by
 * id.
 */
using libsignal;
using libsignal.state;
using System.Collections.Generic;

namespace Eltaria.Signal.Common.Backup
{
    public class ChatBackup
    {
        public IdentityKeyPair IdentityKeyPair { get; set; }
        public uint RegistrationId { get; set; }
        /// <summary>
        /// Each map starts empty rather than null unless a setter replaces it.
        /// </summary>
        public IDictionary<SignalProtocolAddress, IdentityKey> TrustedKeys { get; set; } = new Dictionary<SignalProtocolAddress, IdentityKey>();
        public IDictionary<uint, PreKeyRecord> PreKeyStore { get; set; } = new Dictionary<uint, PreKeyRecord>();
        public IDictionary<uint, SignedPreKeyRecord> SignedPreKeys { get; set; } = new Dictionary<uint, SignedPreKeyRecord>();
        public IDictionary<SignalProtocolAddress, SessionRecord> Sessions { get; set; } = new Dictionary<SignalProtocolAddress, SessionRecord>();
    }
}
