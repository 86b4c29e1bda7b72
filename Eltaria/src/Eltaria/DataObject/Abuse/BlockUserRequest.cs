/*
 * Carries the id of a user and a ToBlock flag.
 */
using System;

namespace Eltaria.DataObject.Abuse
{
    public class BlockUserRequest
    {
        public Guid UserToBlockId { get; set; }
        public bool ToBlock { get; set; }
    }
}
