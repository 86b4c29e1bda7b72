/*
 * Treats two user badges as equal when user, badge and level all match, ignoring every other
 * field.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge.Utils
{
    public class UserBadgeSdoEqualityComparer : IEqualityComparer<UserBadgeSdo>
    {
        public bool Equals(UserBadgeSdo x, UserBadgeSdo y)
        {
            return x.UserId == y.UserId && x.Level == y.Level && x.BadId == y.BadId;
        }

        public int GetHashCode(UserBadgeSdo obj)
        {
            // Adds the three hashes, so equal triples always hash alike; an overflowing sum wraps
            // in the default unchecked context.
            return obj.UserId.GetHashCode() + obj.Level.GetHashCode() + obj.BadId.GetHashCode();
        }
    }
}
