/*
 * Holds a post's PotId, title and description with counters split into external and internal
 * likes, shares and clicks, plus company page shares, internal comments and reach. IsManuallyAdded
 * is nullable, so it can stay unset.
 */
using System;

namespace Eltaria.DataObject.Post
{
    public class PostCampaignStatsSdo
    {
        public Guid PotId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        public bool? IsManuallyAdded { get; set; }

        public int NbLikesExt { get; set; }
        public int NbSharesExt { get; set; }
        public int NbCompanyPageShares { get; set; }
        public int NbSharesInt { get; set; }
        public int NbClickExt { get; set; }
        public int NbLikesInt { get; set; }
        public int NbCommentsInt { get; set; }
        public int NbClickInt { get; set; }
        public int Reach { get; set; }
    }
}
