using System;
using System.Text;

namespace Eltaria.Mobile.Core.Helpers
{
	/// <summary>Provide a cached reusable instance of stringbuilder per thread.</summary>
	/// <remarks>
	///     If you want a large number of String Builder instances that used at different times, don’t be tempted to
	///     try a pool,
	///     because any algorithm to lease, allocate and deallocate instances of the type will be much slower than just
	///     creating them on the fly.
	/// </remarks>
	/// <internalonly/>
	public static class CustomStringBuilderCache
	{
        /// <summary>
        /// Builders with a capacity above 360 are never cached, which caps the memory held per
        /// thread.
        /// </summary>
        internal const int MaxBuilderSize = 360;

		/// <summary>
		/// One slot per thread, so no locking is needed.
		/// </summary>
		[ThreadStatic] private static StringBuilder _cachedInstance;

		/// <summary>Get a builder.</summary>
		public static StringBuilder Acquire(int capacity = 16)
		{
			if (capacity <= MaxBuilderSize)
			{
				var sb = _cachedInstance;
				if (sb != null)
				{
					// Avoid stringbuilder block fragmentation by getting a new StringBuilder
					// when the requested size is larger than the current capacity
					if (capacity <= sb.Capacity)
					{
						// The slot is emptied while the builder is leased, so a second Acquire on
						// this thread gets a new builder rather than the same one.
						_cachedInstance = null;
						sb.Clear();
						return sb;
					}
				}
			}
			// Reached for large requests, an empty slot, or a cached builder that is too small.
			return new StringBuilder(capacity);
		}

		/// <summary>ToString() the stringbuilder, Release it to the cache, and return the resulting string.</summary>
		public static string GetStringAndRelease(StringBuilder sb)
		{
			// ToString runs before Release, because the next Acquire may clear and reuse the
			// builder.
			var result = sb.ToString();
			Release(sb);
			return result;
		}

		/// <summary>Release the stringbuilder to the cache.</summary>
		public static void Release(StringBuilder sb)
		{
			// Overwrites any builder already cached. Larger builders are left to the garbage
			// collector.
			if (sb.Capacity <= MaxBuilderSize) _cachedInstance = sb;
		}
	}
}
