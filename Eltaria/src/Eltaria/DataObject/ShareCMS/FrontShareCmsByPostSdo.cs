/*
 * Extends a front-end share configuration with data for one post: the post id, how often it was
 * shared, and a notice text shown once it has been shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.ShareCMS
{
    public class FrontShareCmsByPostSdo : FrontShareCmsSdo
    {
        public FrontShareCmsByPostSdo()
        {

        }

        public FrontShareCmsByPostSdo(FrontShareCmsSdo c, List<ShareCmsShareCountItemSdo> sharedList, Guid potId, string alreadySharedText)
        {
            // The copy has to come first, because the lookup below reads ScsId from the copied
            // data.
            c.CopyTo(this);
            // If no share count matches ScsId, Shares becomes 0 and AlreadySharedText stays null.
            // If the count is 3, for example, the notice text is set.
            var shareCmsScore = sharedList.Where(it => it.ScsId == this.ScsId).FirstOrDefault();
            PotId = potId;
            Shares = shareCmsScore?.Shares ?? 0;
            if (Shares > 0)
            {
                AlreadySharedText = alreadySharedText;
            }
        }

        public Guid PotId { get; set; }
        public int Shares { get; set; }
        public string AlreadySharedText { get; set; }
    }
}
