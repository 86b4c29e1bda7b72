/*
 * Counters from a pre-key store, read when deciding whether to renew pre-keys.
 */
namespace Eltaria.Signal.Services.Entities
{
    public class PreKeyStoreState
    {
        public int UnusedCount { get; set; }
        public int TotalCount { get; set; }
        public uint NextPreKeyId { get; set; }
    }
}
