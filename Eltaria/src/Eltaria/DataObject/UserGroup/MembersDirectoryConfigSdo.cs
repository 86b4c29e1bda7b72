/*
 * Pairs a top group identifier with a Level value and has no behavior.
 */
using System;

namespace Eltaria.DataObject.UserGroup
{
    public class MembersDirectoryConfigSdo
    {
        public Guid TopGrpId { get; set; }

        public int Level { get; set; }
    }
}
