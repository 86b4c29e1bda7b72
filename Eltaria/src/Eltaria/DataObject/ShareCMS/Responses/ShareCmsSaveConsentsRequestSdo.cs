/*
 * A batch of consent changes; the list has no default and stays null until set.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.ShareCMS.Responses
{
    public class ShareCmsSaveConsentsRequestSdo
    {
        public ShareCmsSaveConsentsRequestSdo()
        {

        }

        public List<ShareCmsSaveConsentsRequestItemSdo> Changes { get; set; }

    }
}
