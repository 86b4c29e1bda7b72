/*
 * Converts between libsignal's PreKeyBundle and the PreKeyBundleSdo transfer object, turning each
 * key into its serialized bytes and decoding them back.
 */
using global::libsignal;
using global::libsignal.ecc;
using global::libsignal.state;

namespace Eltaria.Signal.Common.Extensions
{
    public static class PreKeyBundleExtensions
    {
        public static PreKeyBundleSdo ToSdo(this PreKeyBundle preKeyBundle)
        {
            // DeviceId is always written as 1 and the bundle's own device id is not read. Id takes
            // the one-time prekey id, and the bundle is expected to carry a one-time prekey.
            return new PreKeyBundleSdo
            {
                Id = preKeyBundle.getPreKeyId(),
                IdentityKey = preKeyBundle.getIdentityKey().serialize(),
                PreKey = preKeyBundle.getPreKey().serialize(),
                RegistrationId = preKeyBundle.getRegistrationId(),
                SignedPreKey = preKeyBundle.getSignedPreKey().serialize(),
                SignedPreKeyId = preKeyBundle.getSignedPreKeyId(),
                SignedPreKeySignature = preKeyBundle.getSignedPreKeySignature(),
                DeviceId = 1
            };
        }

        public static PreKeyBundle FromSdo(this PreKeyBundleSdo sdo)
        {
            // The device id is fixed at 1 and the stored DeviceId is ignored. Each key is decoded
            // from offset 0, so every array must begin with the serialized key as ToSdo writes it.
            return new PreKeyBundle(sdo.RegistrationId, 1, sdo.Id, Curve.decodePoint(sdo.PreKey, 0), sdo.SignedPreKeyId, Curve.decodePoint(sdo.SignedPreKey, 0), sdo.SignedPreKeySignature, new IdentityKey(sdo.IdentityKey, 0));
        }

    }
}
