/*
 * Response body carrying one prekey bundle in transfer form.
 */
namespace Eltaria.Signal.Common
{
    public class PreKeyBundleResponse
    {
        public PreKeyBundleSdo Bundle { get; set; }
    }
}
