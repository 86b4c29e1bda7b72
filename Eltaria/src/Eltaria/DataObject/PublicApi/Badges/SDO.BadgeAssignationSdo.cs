/*
 * Pairs a badge Guid with a level number for an assignment.
 */
using System;

namespace Eltaria.DataObject.PublicApi.Badges
{
    public class BadgeAssignationSdo
    {
        public Guid BadgeId { get; set; }
        public int Level { get; set; }
    }
}
