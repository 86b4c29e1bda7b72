/*
 * One admin audit entry: the company, an optional group and admin, the category and method, up to
 * two target ids, an optional date and info text, and before/after snapshots held as untyped
 * objects.
 */
using System;

namespace Eltaria.DataObject.AdminActionsLog
{
    public class AdminActionLogEntry
    {
        public AdminActionLogEntry()
        {
        }

        public Guid CopId { get; set; }
        public Guid? GroupId { get; set; }
        public Guid? AdminUsrId { get; set; }
        public object ObjectBefore { get; set; }
        public object ObjectAfter { get; set; }
        public AdminActionLogCategorySdo Category { get; set; }
        public AdminActionLogMethodSdo Method { get; set; }
        public Guid? TargetObjectId { get; set; }
        public Guid? SecondTargetObjectId { get; set; }
        public DateTime? Date { get; set; }
        public string Info { get; set; }
    }
}
