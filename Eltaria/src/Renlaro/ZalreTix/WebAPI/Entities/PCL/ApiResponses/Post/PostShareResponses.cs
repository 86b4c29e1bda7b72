/*
 * Defines three post sharing responses: the user's companies with the count and list of existing
 * post copies, share details with error indicators, and per-network post statistics with read
 * receipt stats.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Share.ShareDetail;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post
{
    public class UserCompagnyListResponsePcl : ControllerResponsePcl
    {
        public List<SelectListItemSdo> UserCompanyList { get; set; }

        public int NbExistingCopies { get; set; }

        public List<SelectListItemSdo> ExistingPostCompanyList { get; set; }
    }

    public class PostShareDetailResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// Can be null; the three flags and ShareDetailErrorType below report error states
        /// separately from this data.
        /// </summary>
        public ShareDetailSdo? ShareData { get; set; }

        public bool IsDailyLimitsError { get; set; }
        
        public bool IsGoogleRefreshTokenError { get; set; }
        
        public bool ShouldShowConnect { get; set; }

        public ShareDetailErrorTypeSdo ShareDetailErrorType { get; set; }
    }

    public class PostStatsResponsePcl : ControllerResponsePcl
    {
        public PostStatsResponsePcl() { }

        public List<PostNetworkStatSdo> StatByNetwork { get; set; }
        public PostSocReadReceiptStatsSdo ReadReceiptStats { get; set; }
        public Guid PostId { get; set; }
    }
}
