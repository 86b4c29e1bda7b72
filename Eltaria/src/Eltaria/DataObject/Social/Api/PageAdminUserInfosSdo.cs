/*
 * Pairs a user's light record with that user's last social network call result and display data
 * for a page-admin view. Both checks read the call state through a null-conditional, so a missing
 * result counts as neither success nor error.
 */
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.Social.Api
{
    public class PageAdminUserInfosSdo
    {
        public SocialNetworkApiCallResultSdo LastApiCallResult { get; set; }
        public UserLightSdo UserInfos { get; set; }

        public bool IsLastCallSuccessfull()
        {
            return LastApiCallResult?.ApiCallState == SocialNetworkApiCallStateSdo.Success;
        }

        /// <summary>
        /// Unlike the IsError extension, this is true only for the Error state, not for every state
        /// other than Success.
        /// </summary>
        public bool IsLastCallError()
        {
            return LastApiCallResult?.ApiCallState == SocialNetworkApiCallStateSdo.Error;
        }

        public PageAdminUserInfosViewDataSdo ViewInfos { get; set; }


        /// <summary>
        /// Builds a placeholder with no call result, a user whose Id is Guid.Empty, and ViewInfos
        /// left null.
        /// </summary>
        public static PageAdminUserInfosSdo GetEmptyUserVm()
        {
            return new PageAdminUserInfosSdo()
            {
                LastApiCallResult = null,
                UserInfos = new UserLightSdo()
                {
                    Id = Guid.Empty,
                },
            };
        }

    }

    public class PageAdminUserInfosViewDataSdo
    {
        public bool IsEmptyUser { get; set; }
        public string UserStateClass { get; set; }
        public string StateClass { get; set; }
        public string Message { get; set; }
    }
}
