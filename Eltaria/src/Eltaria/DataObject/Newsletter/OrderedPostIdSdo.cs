/*
 * Pairs the PotId Guid with an integer Order for sequencing.
 */
using System;

namespace Eltaria.DataObject.Newsletter
{
    public class OrderedPostIdSdo
    {
        public Guid PotId { get; set; }
        public int Order { get; set; }
    }
}
