// Stands in for the Signal protocol library's PreKeyBundle (libsignal.state): what a peer publishes so
// that others can open a session with it.
using libsignal.ecc;

namespace libsignal.state
{
    public class PreKeyBundle
    {
        private readonly uint registrationId;
        private readonly uint deviceId;
        private readonly uint preKeyId;
        private readonly ECPublicKey preKeyPublic;
        private readonly uint signedPreKeyId;
        private readonly ECPublicKey signedPreKeyPublic;
        private readonly byte[] signedPreKeySignature;
        private readonly IdentityKey identityKey;

        public PreKeyBundle(uint registrationId, uint deviceId, uint preKeyId, ECPublicKey preKeyPublic, uint signedPreKeyId, ECPublicKey signedPreKeyPublic, byte[] signedPreKeySignature, IdentityKey identityKey)
        {
            this.registrationId = registrationId;
            this.deviceId = deviceId;
            this.preKeyId = preKeyId;
            this.preKeyPublic = preKeyPublic;
            this.signedPreKeyId = signedPreKeyId;
            this.signedPreKeyPublic = signedPreKeyPublic;
            this.signedPreKeySignature = signedPreKeySignature;
            this.identityKey = identityKey;
        }

        public uint getRegistrationId() => registrationId;

        public uint getDeviceId() => deviceId;

        public uint getPreKeyId() => preKeyId;

        public ECPublicKey getPreKey() => preKeyPublic;

        public uint getSignedPreKeyId() => signedPreKeyId;

        public ECPublicKey getSignedPreKey() => signedPreKeyPublic;

        public byte[] getSignedPreKeySignature() => signedPreKeySignature;

        public IdentityKey getIdentityKey() => identityKey;
    }
}
