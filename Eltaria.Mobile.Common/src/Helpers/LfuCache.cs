using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Common.Helpers
{
    /// <summary>
    /// A cache of at most a given number of entries. When it is full, adding a new key first drops
    /// the entry read the fewest times (the oldest among equals). Not synchronized.
    /// </summary>
    public class LfuCache<TKey, TValue>
    {
        private readonly int _capacity;
        private readonly Dictionary<TKey, Entry> _entries = new Dictionary<TKey, Entry>();
        private long _clock;

        public LfuCache(int capacity)
        {
            _capacity = capacity;
        }

        public int Count => _entries.Count;

        public bool TryGet(TKey key, out TValue value)
        {
            if (key != null && _entries.TryGetValue(key, out var entry))
            {
                entry.Uses++;
                value = entry.Value;
                return true;
            }

            value = default;
            return false;
        }

        public void Add(TKey key, TValue value)
        {
            if (key == null || _capacity <= 0)
            {
                return;
            }

            if (_entries.TryGetValue(key, out var existing))
            {
                existing.Value = value;
                return;
            }

            if (_entries.Count >= _capacity)
            {
                var leastUsed = _entries.OrderBy(e => e.Value.Uses).ThenBy(e => e.Value.AddedAt).First().Key;
                _entries.Remove(leastUsed);
            }

            _entries[key] = new Entry { Value = value, AddedAt = _clock++ };
        }

        private class Entry
        {
            public TValue Value { get; set; }

            public int Uses { get; set; }

            public long AddedAt { get; set; }
        }
    }
}
