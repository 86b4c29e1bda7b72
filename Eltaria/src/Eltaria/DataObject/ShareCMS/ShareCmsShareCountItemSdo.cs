/*
 * Number of shares recorded for one share configuration, matched by ScsId in
 * FrontShareCmsByPostSdo.
 */
using System;

namespace Eltaria.DataObject.ShareCMS
{
    public class ShareCmsShareCountItemSdo
    {
        public ShareCmsShareCountItemSdo()
        {

        }

        public ShareCmsShareCountItemSdo(Guid scsId, int shares)
        {
            ScsId = scsId;
            Shares = shares;
        }

        public Guid ScsId { get; set; }
        public int Shares { get; set; }
    }

}
