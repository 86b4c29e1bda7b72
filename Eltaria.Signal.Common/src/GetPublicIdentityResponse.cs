/*
 * Response body carrying a public identity key as raw bytes.
 */
namespace Eltaria.Signal.Common
{
    public class GetPublicIdentityResponse
    {
        public byte[] Identity { get; set; }
    }
}
