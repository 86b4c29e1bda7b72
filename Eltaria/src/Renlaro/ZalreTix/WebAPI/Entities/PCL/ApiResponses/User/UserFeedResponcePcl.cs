/*
 * Returns user feed data with an optional error code; IsUserNotFoundError is true only when that
 * code is 1 or 2, and false when it is null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class UserFeedResponcePcl : ControllerResponsePcl
    {
        public UserFeedDataSdo UserFeedData { get; set; }
        public int? ErrorCode { get; set; }

        public bool IsUserNotFoundError => ErrorCode == 1 || ErrorCode == 2;
    }
}
