using System;
using System.Collections.Generic;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class GuidExtensions
    {
        /// <summary>
        /// The id as the single query parameter of a request, under the given name.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> ToQueryParameters(this Guid id, string name)
        {
            return new[] { new KeyValuePair<string, string>(name, id.ToString()) };
        }
    }
}
