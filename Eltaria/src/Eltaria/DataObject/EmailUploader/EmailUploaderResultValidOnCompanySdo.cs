/*
 * Extends an upload result with the company's users and with caller-supplied lists of uploaded
 * emails that are unregistered or invalid for that company.
 */
using System.Collections.Generic;
using System.Linq;

using Eltaria.DataObject.User;

namespace Eltaria.DataObject.EmailUploader
{
    public class EmailUploaderResultValidOnCompanySdo : EmailUploaderResultSdo
    {
        public List<UserLightSdo> UserInCopList { get; set; }
        /// <summary>
        /// Built anew on each read and requires UserInCopList to be set.
        /// </summary>
        public List<string> EmailInCopList => UserInCopList.Select(user => user.Email).ToList();
        public List<string> EmailInvalidInCopList { get; set; }
        public List<string> EmailNotRegisterInCopList;
        
        public EmailUploaderResultValidOnCompanySdo() { }

        /// <summary>
        /// Keeps references to the parent's valid and invalid lists; DuplicateEmailList and Name
        /// keep their defaults.
        /// </summary>
        public EmailUploaderResultValidOnCompanySdo(
            EmailUploaderResultSdo parent, 
            List<UserLightSdo> userCopList, 
            List<string> unregisteredList,
            List<string> invalidDomain)
        {
            UserInCopList = userCopList;
            EmailList = parent.EmailList;
            EmailNotRegisterInCopList = unregisteredList;
            InvalidEmailList = parent.InvalidEmailList;
            EmailInvalidInCopList = invalidDomain;
        }
    }
}
