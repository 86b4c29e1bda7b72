/*
 * Carries a CopId, a group identifier and a batch identifier together with a TotalBatchCount, with
 * no behavior of its own.
 */
using System;

namespace Eltaria.DataObject.UserGroup
{
    public class BatchInfosUserGroupsSdo
    {
        public  Guid CopId { get; set; }
        public  Guid GroupId { get; set; }
        public  Guid BatchId { get; set; }
        public  int TotalBatchCount { get; set; }
    }
}
