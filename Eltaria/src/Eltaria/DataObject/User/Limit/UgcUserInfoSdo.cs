/*
 * Groups what is known about a user for UGC: a daily limit, executives' pictures and info, and
 * flags for point earning, moderation, the daily limit and request creation.
 */
using Renlaro.ZalreTix.WebAPI.Services.Entities.Ugc;

using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;

using System.Collections.Generic;

namespace Eltaria.DataObject.User.Limit
{
    public class UgcUserInfoSdo
    {
        public UserDailyLimitSdo limits { get; set; }
        public string chromeExtContentId { get; set; }
        /// <summary>
        /// Both lists start empty, not null, so they can be enumerated without a null check.
        /// </summary>
        public List<UserPicSdo> MyExecutives { get; set; } = new List<UserPicSdo> { };
        public bool IsUserEarningPointsWithUsc { get; set; }
        public bool IsDailyLimitReached { get; set; }
        public List<UgcExecutiveInfosSdo> UgcExecutivesInfos { get; set; } = new List<UgcExecutiveInfosSdo> { };
        public bool CopModerateUgc { get; set; }
        public bool CanCreateUserRequest { get; set; }
    }

    public class UserDailyLimitSdo
    {
        public SocialNetworkNameSdo NetworkName { get; set; }
        public SocialActionTypeSdo ActionType { get; set; }
        public bool IsLimitEnabled { get; set; }
        /// <summary>
        /// Reached only when the limit is enabled and the submission count meets or passes
        /// OrgLimit. For example, a limit of 3 with 3 submitted gives true. A disabled limit is
        /// never reached, whatever the counts.
        /// </summary>
        public bool IsLimitReached => IsLimitEnabled && NbSubmittedUgc >= OrgLimit;
        public int OrgLimit { get; set; }
        public int NbSubmittedUgc { get; set; }
    }
}
