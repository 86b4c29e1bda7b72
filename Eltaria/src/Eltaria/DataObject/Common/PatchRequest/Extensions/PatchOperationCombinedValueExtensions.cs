using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Common.PatchRequest.Extensions
{
    /// <summary>
    /// Reads the JSON text of an operation's Value as a given type. The JSON literal null gives null
    /// (or the empty Guid); JSON of another shape raises a Json.NET exception.
    /// </summary>
    public static class PatchOperationCombinedValueExtensions
    {
        public static Guid GetValueAsGuid(this PatchOperationCombined operation)
        {
            return JsonConvert.DeserializeObject<Guid?>(operation.Value) ?? Guid.Empty;
        }

        public static List<Guid> GetValueAsGuidsList(this PatchOperationCombined operation)
        {
            return JsonConvert.DeserializeObject<List<Guid>>(operation.Value);
        }

        public static List<string> GetValueAsStringsList(this PatchOperationCombined operation)
        {
            return JsonConvert.DeserializeObject<List<string>>(operation.Value);
        }
    }
}
