using System;

namespace Eltaria.DataObject.AdminActionsLog
{
    /// <summary>
    /// Version simplifiée de la SDO pour affichage en front
    /// (Les objets comme JSON sont transformés en string)
    /// </summary>
    public class AdminActionLogEntryDisplayed
    {
        /// <summary>
        /// Display form of a log entry, with Id and CopPermalink added and the before and after
        /// snapshots left out.
        /// </summary>
        public Guid Id { get; set; }

        public Guid CopId { get; set; }

        public string CopPermalink { get; set; }

        public Guid? AdminUsrId { get; set; }

        public string AdminUserEmail { get; set; }
        
        public AdminActionLogCategorySdo Category { get; set; }

        /// <summary>
        /// Derived from the enum value on every read, so it needs no storage and always matches
        /// Category.
        /// </summary>
        public string CategoryLabel { get { return Category.ToString(); }}

        public AdminActionLogMethodSdo Method { get; set; }

        /// <summary>
        /// Derived from the enum value on every read, so it always matches Method.
        /// </summary>
        public string MethodLabel { get { return Method.ToString(); }}
        public Guid? TargetObjectId { get; set; }
        public Guid? SecondTargetObjectId { get; set; }
        public DateTime? Date { get; set; }
        public string Info { get; set; }
    }
}
