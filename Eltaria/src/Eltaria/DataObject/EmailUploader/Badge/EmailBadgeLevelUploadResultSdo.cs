/*
 * Collects the outcome of parsing an uploaded list of emails with levels into valid, invalid and
 * duplicate entries; each new instance gets a fresh UploadId.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.EmailUploader.Badge
{
    public class EmailBadgeLevelUploadResultSdo
    {
        public Guid UploadId { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        /// <summary>
        /// Duplicates are ignored here, so an upload containing only duplicates counts as having no
        /// mail, while LineCount still includes them.
        /// </summary>
        public bool NoMailFound => EmailList.Count == 0 && InvalidEmailList.Count == 0;
        public int LineCount => EmailList.Count + InvalidEmailList.Count + DuplicateEmailList.Count;

        public List<EmailLevelResultSdo> EmailList { get; set; } = new List<EmailLevelResultSdo>();
        public List<EmailLevelResultSdo> InvalidEmailList { get; set; } = new List<EmailLevelResultSdo>();
        public List<EmailLevelResultSdo> DuplicateEmailList { get; set; } = new List<EmailLevelResultSdo>();
    }
}
