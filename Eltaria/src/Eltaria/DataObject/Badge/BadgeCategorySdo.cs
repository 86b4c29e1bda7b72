/*
 * Holds a badge category that belongs to one company, with a position used for ordering.
 */
using System;

namespace Eltaria.DataObject.Badge
{
    public class BadgeCategorySdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }

        public BadgeCategorySdo()
        {
        }

        /// <summary>
        /// The parameters come in the order id, company id, name, position, which is not the order
        /// the body assigns them, so callers must follow this signature.
        /// </summary>
        public BadgeCategorySdo(Guid id, Guid copId, string name, int positon)
        {
            this.Id = id;
            this.Name = name;
            this.Position = positon;
            this.CompanyId = copId;
        }
    }
}
