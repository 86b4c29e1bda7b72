/*
 * Classifies PushGroupKeySdo values through extension methods. Three of them test membership in
 * fixed static lists, and two test fixed sets of enum values inline. Each method is a pure lookup
 * that returns false for any value not listed, including values added to the enum later.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Push
{
    public static class PushGroupKeySdoExtensions
    {
        /// <summary>
        /// Post is the only key here; it also appears in GroupWithActivityLog, so a Post key is
        /// both member-counted and activity-logged.
        /// </summary>
        private static List<PushGroupKeySdo> GroupWithMemberCount = new List<PushGroupKeySdo>
        {
            PushGroupKeySdo.Post,
        };

        /// <summary>
        /// ChatRoom is the only key here and it is not in GroupWithMemberCount, so no key is both
        /// member-counted and member-listed.
        /// </summary>
        private static List<PushGroupKeySdo> GroupWithMemberList = new List<PushGroupKeySdo>
        {
            PushGroupKeySdo.ChatRoom
        };

        /// <summary>
        /// Activity log covers Post, PostLive and ChatRoom; PostLive appears in neither member
        /// list.
        /// </summary>
        private static List<PushGroupKeySdo> GroupWithActivityLog = new List<PushGroupKeySdo>
        {
            PushGroupKeySdo.Post,
            PushGroupKeySdo.PostLive,
            PushGroupKeySdo.ChatRoom, 
        };

        public static bool IsMemberCount(this PushGroupKeySdo pgk)
        {
            return GroupWithMemberCount.Contains(pgk);
        }

        public static bool IsMemberList(this PushGroupKeySdo pgk)
        {
            return GroupWithMemberList.Contains(pgk);
        }

        public static bool NeedActivityLog(this PushGroupKeySdo pgk)
        {
            return GroupWithActivityLog.Contains(pgk);
        }

        /// <summary>
        /// Returns true for CompetitionRoom, CompanyRoom and ChatRoom, but false for
        /// CompetitionBotRoom.
        /// </summary>
        public static bool HasChat(this PushGroupKeySdo pgk)
        {
            switch (pgk)
            {
                case PushGroupKeySdo.CompetitionRoom:
                case PushGroupKeySdo.CompanyRoom:
                case PushGroupKeySdo.ChatRoom:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Differs from HasChat only by CompetitionBotRoom: for that key this returns true while
        /// HasChat returns false.
        /// </summary>
        public static bool IsAChatRoom(this PushGroupKeySdo pgk)
        {
            return pgk == PushGroupKeySdo.CompetitionRoom ||
                pgk == PushGroupKeySdo.CompetitionBotRoom ||
                pgk == PushGroupKeySdo.CompanyRoom ||
                pgk == PushGroupKeySdo.ChatRoom;
        }
    }
}
