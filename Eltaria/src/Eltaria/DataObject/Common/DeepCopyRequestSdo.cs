/*
 * Carries the parameters of a deep copy request: the target identifier, a timestamp and the acting
 * admin.
 */
using System;

namespace Eltaria.DataObject.Common
{
    public class DeepCopyRequestSdo
    {
        public Guid TargetCopId { get; set; }

        public DateTime Now { get; set; }

        public Guid AdminId { get; set; }
    }
}
