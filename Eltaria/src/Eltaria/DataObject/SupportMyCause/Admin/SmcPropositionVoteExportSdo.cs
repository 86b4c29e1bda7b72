/*
 * One vote as an export row: email, date and proposition, all strings except the date.
 */
using System;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcPropositionVoteExportSdo
    {
        public string Email { get; set; }
        public DateTime Date { get; set; }
        public string Proposition { get; set; }
    }
}
