/*
 * Extends a badge-level upload result with how its emails match a company's users, built by
 * copying the fields of a parent result.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.EmailUploader.Badge
{
    public class UserBadgeLevelUploadResultSdo : EmailBadgeLevelUploadResultSdo
    {
        public UserBadgeLevelUploadResultSdo() { }

        /// <summary>
        /// Assigns the parent's lists by reference, so changes to a list through either object are
        /// seen by both.
        /// </summary>
        public UserBadgeLevelUploadResultSdo(EmailBadgeLevelUploadResultSdo parent)
        {
            Name = parent.Name;
            UploadId = parent.UploadId;
            EmailList = parent.EmailList;
            InvalidEmailList = parent.InvalidEmailList;
            DuplicateEmailList = parent.DuplicateEmailList;
        }

        public List<UserBadgeLightSdo> UserInCopList { get; set; }
        /// <summary>
        /// Requires UserInCopList to be set first, as neither constructor sets it; a new list is
        /// built on each read.
        /// </summary>
        public List<string> EmailInCopList => UserInCopList.Select(user => user.Email).ToList();
        public List<string> EmailNotRegisterInCopList { get; set; }
        public List<string> EmailInvalidInCopList { get; set; }
        public List<string> NotInAudienceUsers { get; set; }
    }
}
