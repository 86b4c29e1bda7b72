/*
 * One proposition flattened for export: state and dates are already strings here, and Questions
 * maps a string key to a string answer, starting empty so a row without extra questions still has
 * a dictionary.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcAdminPropositionExportSdo
    {
        public string State { get; set; }
        public string UserFirstname { get; set; }
        public string UserLastname { get; set; }
        public string UserEmail { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Picture { get; set; }
        public string Category { get; set; }
        public string CreateDate { get; set; }
        public string LastEditDate { get; set; }
        public int VoteCount { get; set; }
        public Dictionary<string, string> Questions { get; set; } = new Dictionary<string, string>();
    }
}
