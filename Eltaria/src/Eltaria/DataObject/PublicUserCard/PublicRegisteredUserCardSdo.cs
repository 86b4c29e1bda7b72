/*
 * Identifies a registered public user card by its Guid alone.
 */
using System;

namespace Eltaria.DataObject.PublicUserCard
{
    public class PublicRegisteredUserCardSdo
    {
        public Guid Id { get; set; }
    }
}
