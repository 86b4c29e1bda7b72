// Stands in for the Signal protocol library's key pair (libsignal.ecc.ECKeyPair).
namespace libsignal.ecc
{
    public class ECKeyPair
    {
        private readonly ECPublicKey publicKey;
        private readonly ECPrivateKey privateKey;

        public ECKeyPair(ECPublicKey publicKey, ECPrivateKey privateKey)
        {
            this.publicKey = publicKey;
            this.privateKey = privateKey;
        }

        public ECPublicKey getPublicKey() => publicKey;

        public ECPrivateKey getPrivateKey() => privateKey;
    }
}
