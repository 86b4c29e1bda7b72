/*
 * Holds a page of audience items together with a group name and a total item count.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Audience
{
	public class AudienceListInfoSdo
	{
        public IList<AudienceItemSdo> ListPaginated { get; set; }
        public string GroupName { get; set; }
        public int NbTotalItems { get; set; }
    }
}
