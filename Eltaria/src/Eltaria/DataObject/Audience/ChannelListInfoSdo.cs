/*
 * Holds one page of admin channel list items together with the total number of items.
 */
using System.Collections.Generic;
using Eltaria.DataObject.WebAPI.ApiResponses.Channel.AdminPage;

namespace Eltaria.DataObject.Audience
{
	public class ChannelListInfoSdo
	{
        public IList<AdminChannelItemSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
