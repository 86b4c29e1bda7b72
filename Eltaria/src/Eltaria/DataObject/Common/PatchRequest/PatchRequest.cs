using System.Collections.Generic;

namespace Eltaria.DataObject.Common.PatchRequest
{
    /// <summary>
    /// A patch: the operations to apply, in order, to one entity.
    /// </summary>
    public class PatchRequest
    {
        public List<PatchOperationCombined> Operations { get; set; } = new List<PatchOperationCombined>();
    }
}
