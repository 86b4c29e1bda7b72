/*
 * Holds the result of parsing an uploaded email list: valid login/contact pairs, plus invalid and
 * duplicate raw entries.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.EmailUploader
{
    public class EmailUploaderResultSdo
    {
        public string Name { get; set; }
        /// <summary>
        /// Duplicates alone still count as no mail found, whereas LineCount adds all three lists.
        /// </summary>
        public bool NoMailFound => EmailList.Count == 0 && InvalidEmailList.Count == 0;
        public int LineCount => EmailList.Count + InvalidEmailList.Count + DuplicateEmailList.Count;

        public List<EmailPairSdo> EmailList { get; set; } = new List<EmailPairSdo>();
        public List<string> InvalidEmailList { get; set; } = new List<string>();
        public List<string> DuplicateEmailList { get; set; } = new List<string>();
    }
}
