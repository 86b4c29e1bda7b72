/*
 * Filter for listing admin log entries; each criterion is nullable so a caller can leave it unset,
 * and MinDate and MaxDate bound a date range.
 */
using System;

namespace Eltaria.DataObject.AdminActionsLog
{
    public class AdminActionLogListRequestSdo
    {
        public Guid? AdminUsrId { get; set; }
        public AdminActionLogCategorySdo? Category { get; set; }
        public AdminActionLogMethodSdo? Method { get; set; }
        public DateTime? MinDate { get; set; }
        public DateTime? MaxDate { get; set; }
        public Guid? TargetObjectId { get; set; }
    }
}
