/*
 * Plain data holder whose properties a caller sets before use; only ChaId and Version start with
 * given values, null and 1.
 */
using System;
using Eltaria.DataObject.Social.SocialNetwork;
using Eltaria.DataObject.SocialNetwork;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    public class PostShareDetailRequestPcl
    {
        public Guid PotId { get; set; }
        public SocialNetworkNameSdo TargetNetwork { get; set; }
        /// <summary>
        /// Nullable, so it stays null when no caller sets it.
        /// </summary>
        public UserAccountTypeSdo? TargetFeed { get; set; }
        public Guid? ChaId { get; set; } = null;
        public int Version { get; set; } = 1;
    }
}
