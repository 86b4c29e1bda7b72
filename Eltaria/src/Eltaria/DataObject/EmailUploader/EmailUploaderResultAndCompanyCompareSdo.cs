/*
 * Extends an upload result with the company's users and derives which uploaded login emails are,
 * or are not, among them.
 */
using System.Collections.Generic;
using System.Linq;

using Eltaria.DataObject.User;

namespace Eltaria.DataObject.EmailUploader
{
    public class EmailUploaderResultAndCompanyCompareSdo : EmailUploaderResultSdo
    {
        public List<UserLightSdo> UserInCopList { get; set; }
        public List<string> EmailInCopList => UserInCopList.Select(user => user.Email).ToList();
        /// <summary>
        /// Set difference by exact string match with duplicates removed: logins a@x, b@x, a@x
        /// against company email a@x give just b@x. Needs UserInCopList set.
        /// </summary>
        public List<string> EmailNotInCopList => EmailList.Select(p=>p.LoginEmail).Except(EmailInCopList).ToList();

        public EmailUploaderResultAndCompanyCompareSdo() { }

        public EmailUploaderResultAndCompanyCompareSdo(EmailUploaderResultSdo parent, List<UserLightSdo> userCopList)
        {
            EmailList = parent.EmailList;
            InvalidEmailList = parent.InvalidEmailList;
            DuplicateEmailList = parent.DuplicateEmailList;
            UserInCopList = userCopList;
        }
    }
}
