/*
 * Base for list sections of a user detail page: the items, the page size and the text shown when
 * there are none.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.User.DetailPage
{
    public abstract class UserDetailPageSectionListSdo<T> : UserDetailPageSectionSdo
    {
        public IList<T> Items { get; set; }
        public int NbItemsPerPage { get; set; }
        public string NoItemsText { get; set; }
    }
}
