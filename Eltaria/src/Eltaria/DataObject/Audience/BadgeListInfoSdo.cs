/*
 * Holds one page of admin audience badges and the total item count.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Badge;

namespace Eltaria.DataObject.Audience
{
	public class BadgeListInfoSdo
	{
        public IList<AdminAudienceBadgeSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
