/*
 * Id, integer position and name of a proposition's category for admin listing.
 */
using System;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SmcAdminPropositionCategorySdo
    {
        public Guid Id { get; set; }
        public int Position { get; set; }
        public string Name { get; set; }
    }
}
