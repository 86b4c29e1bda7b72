/*
 * Holds one page of post list items and the total item count.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Audience
{
	public class PostListInfoSdo
	{
        public IList<PostSocListItemSdo> ListPaginated { get; set; }
        public int NbTotalItems { get; set; }
    }
}
