/*
 * Describes one badge level by its badge Guid, level number and name.
 */
using System;

namespace Eltaria.DataObject.PublicApi.Badges
{
    public class BadgeLevelLightSdo
    {
        public Guid BadgeId { get; set; }
        public int Level { get; set; }
        public string Name { get; set; }
    }
}
