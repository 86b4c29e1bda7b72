/*
 * Returns a list of basic user information records for users analytics; the explicit empty
 * constructor leaves Users null until it is assigned.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.Services.Users.Entities;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.StatsV2
{
    public class UsersAnalyticsResponsePcl : ControllerResponsePcl
    {
        #region constructors

        public UsersAnalyticsResponsePcl()
        {
        }

        #endregion

        public IList<UserBaseInfosSdo> Users { get; set; }

    }
}
