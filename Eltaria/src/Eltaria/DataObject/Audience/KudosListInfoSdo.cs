/*
 * Holds one page of admin audience kudos and the total item count.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Kudos;

namespace Eltaria.DataObject.Audience
{
	public class KudosListInfoSdo
	{
        public IList<AdminAudienceKudosSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
