/*
 * User-facing view of a directory member that adds languages, the latest badge and profile
 * settings. Its constructor sets the view type to User.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.User.MembersDirectory
{
    public class UserMemberSdo : MemberSdo
    {
        public UserMemberSdo()
        {
            Type = MemberViewType.User;
        }

        public IEnumerable<string> Languages { get; set; }
        public MemberBadgeSdo LastBadge { get; set; }
        public UserCopProfileSettingsSdo ProfileSettings { get; set; }
    }
}
